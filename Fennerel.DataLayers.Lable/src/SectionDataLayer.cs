/*
 * Stores the editable state of a line element: its two end points, stroke colour, width and type,
 * a text with its font, colour and alignment, lock, background and selection flags, and
 * data-binding settings such as data source, table, binding field, SQL and format. Every public
 * setter follows one pattern when the new value differs from the old one. It builds a UnitUndo
 * holding the old value and a private set_ callback, updates the field, and raises
 * OnPropertyReplaced with the old and new values. It then passes the unit on through
 * OnBringUnitUndo. The callbacks write a boxed value straight into the field and raise only the
 * replace event, never OnBringUnitUndo, so replaying a step records nothing new. Fields tagged
 * OptionalField may be absent from older serialized streams.
 */
using System;
using Fennerel.Undo;
using System.Reflection;
using System.Runtime.Serialization;
namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// 该类表示一个线条数据层
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public sealed class SectionDataLayer : DataLayer
    {
        /// <summary>
        /// VersionAdded = 4 lets a serialized stream that lacks this field still deserialize, in
        /// which case _SQLCode is left null.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private string _SQLCode;

        /// <summary>
        /// SQL 代码
        /// </summary>
        public string SQLCode
        {
            get { return _SQLCode; }
            set
            {
                // String != compares content, so assigning an equal but distinct string instance
                // records no unit and raises no event.
                if (_SQLCode != value)
                {
                    // The unit is built before the field is overwritten so that it captures the
                    // old SQL text; building it after the assignment would make the unit carry the
                    // value just set, and undo would restore nothing.
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _SQLCode, -1, Properties.Resources.Element_SQLCode);
                    // The callback lets the unit write a value back without passing through this
                    // setter; because the callback never calls OnBringUnitUndo, replaying an undo
                    // or redo does not push another unit.
                    unit.SetValue = set_SQLCode;
                    // The event args take _SQLCode as the old value here, before the assignment
                    // below replaces it with the new text.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
                    _SQLCode = value;
                    // Listeners run after the field is updated, so reading SQLCode inside a
                    // handler gives the new value; the unit is passed on only after every handler
                    // returns.
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// This is the undo/redo callback for SQLCode. It takes the value to restore and returns
        /// the value it replaced, so the caller can swap the two on the next undo or redo. A
        /// non-string argument changes nothing and returns null. An equal value
        /// still returns the current value and raises no event.
        /// </summary>
        private object set_SQLCode(object o)
        {
            // A null argument passes this test and casts to a null string, so undo can return
            // SQLCode to a null it held before.
            if (o == null || o is string)
            {
                object r = _SQLCode;
                if (_SQLCode != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
                    _SQLCode = (string)o;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// Not marked OptionalField, unlike _SQLCode and _IsLocked; its setter and callback are the
        /// only code here that change it.
        /// </summary>
        private Alignment _TextAlignment;

        /// <summary>
        /// 元素文字的对齐方式
        /// </summary>
        public Alignment TextAlignment
        {
            get { return _TextAlignment; }
            set
            {
                if (_TextAlignment != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _TextAlignment, -1, Properties.Resources.SectionDataLayer_TextAlignment);
                    unit.SetValue = set_TextAlignment;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
                    _TextAlignment = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// A boxed Alignment passes the test. Null or any other boxed type returns null and leaves
        /// the field alone. A matching value always returns the previous alignment boxed, even when
        /// it equals the current one, and raises the event only when it differs.
        /// </summary>
        private object set_TextAlignment(object value)
        {
            if (value is Alignment)
            {
                object r = _TextAlignment;
                if (_TextAlignment != (Alignment)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
                    _TextAlignment = (Alignment)value;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// VersionAdded = 2, so a stream written without this field deserializes with _IsLocked
        /// false.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private bool _IsLocked;

        /// <summary>
        /// 锁定元素，用来控制元素是否可以用鼠标来改变。
        /// </summary>
        public bool IsLocked
        {
            get { return _IsLocked; }
            set
            {
                if (_IsLocked != value)
                {
                    // The boxed true or false stored in the unit is the value later handed back to
                    // set_IsLocked.
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _IsLocked, -1, Properties.Resources.SectionDataLayer_IsLocked);
                    unit.SetValue = set_IsLocked;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Example: IsLocked goes from false to true, so the unit holds false. An undo call with
        /// false writes false, raises the event with old true and new false, and returns true, the
        /// value a following redo needs.
        /// </summary>
        private object set_IsLocked(object value)
        {
            if (value is bool)
            {
                object r = _IsLocked;
                if (_IsLocked != (bool)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = (bool)value;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// Together with _EndPoint this fixes the line's two ends; the two are set independently,
        /// so moving both ends through the properties records two separate units.
        /// </summary>
        private Point _StartPoint;

        /// <summary>
        /// 线条的起点
        /// </summary>
        public Point StartPoint
        {
            get { return _StartPoint; }
            set
            {
                // The change test uses Point's != operator; assigning a value that compares equal
                // records nothing.
                if (_StartPoint != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _StartPoint, -1, Properties.Resources.SectionDataLayer_StartPoint);
                    unit.SetValue = set_StartPoint;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StartPoint", _StartPoint, value);
                    _StartPoint = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Null or a non-Point argument fails the test and returns null without touching
        /// _StartPoint; a Point returns the previous start point even when unchanged.
        /// </summary>
        private object set_StartPoint(object value)
        {
            if (value is Point)
            {
                object r = _StartPoint;
                if (_StartPoint != (Point)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StartPoint", _StartPoint, value);
                    _StartPoint = (Point)value;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// The other end of the line; changing it leaves _StartPoint as it is.
        /// </summary>
        private Point _EndPoint;

        /// <summary>
        /// 线条的终点
        /// </summary>
        public Point EndPoint
        {
            get { return _EndPoint; }
            set
            {
                if (_EndPoint != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _EndPoint, -1, Properties.Resources.SectionDataLayer_EndPoint);
                    unit.SetValue = set_EndPoint;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("EndPoint", _EndPoint, value);
                    _EndPoint = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Mirrors set_StartPoint against _EndPoint, returning the previous end point for the
        /// reverse step.
        /// </summary>
        private object set_EndPoint(object value)
        {
            if (value is Point)
            {
                object r = _EndPoint;
                if (_EndPoint != (Point)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("EndPoint", _EndPoint, value);
                    _EndPoint = (Point)value;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// Defaults to false from construction; only its setter and callback change it in this
        /// class.
        /// </summary>
        private bool _IsBackground;

        /// <summary>
        /// 是否为背景层
        /// </summary>
        public bool IsBackground
        {
            get { return _IsBackground; }
            set
            {
                if (_IsBackground != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _IsBackground, -1, Properties.Resources.SectionDataLayer_IsBackground);
                    unit.SetValue = set_IsBackground;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
                    _IsBackground = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Same shape as set_IsLocked: a boxed bool restores the flag and returns the previous one,
        /// while anything else, null included, returns null with no change.
        /// </summary>
        private object set_IsBackground(object o)
        {
            if (o is bool)
            {
                object r = _IsBackground;
                if (_IsBackground != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);
                    _IsBackground = (bool)o;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// Selection state goes through the same undo path as the drawing properties, so selecting
        /// and deselecting each raise the replace event and pass on a unit.
        /// </summary>
        private bool _IsSelected;

        /// <summary>
        /// 当前元素是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _IsSelected, -1, Properties.Resources.SectionDataLayer_IsSelected);
                    unit.SetValue = set_IsSelected;
                    // IsSelected is the only property in this class whose unit has Accessary set
                    // to true; every other setter leaves that member as UnitUndo initialises it.
                    unit.Accessary = true;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Does not touch Accessary; that flag lives only on the unit built by the setter, so
        /// restoring selection here just flips the field and raises the event.
        /// </summary>
        private object set_IsSelected(object value)
        {
            if (value is bool)
            {
                object r = _IsSelected;
                if (_IsSelected != (bool)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = (bool)value;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// Colour of the text, kept apart from _StrokeColor; each has its own unit label and event
        /// name.
        /// </summary>
        private Color _FontColor;

        /// <summary>
        /// 当前文字的颜色
        /// </summary>
        public Color FontColor
        {
            get { return _FontColor; }
            set
            {
                if (_FontColor != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _FontColor, -1, Properties.Resources.SectionDataLayer_FontColor);
                    unit.SetValue = set_FontColor;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                    _FontColor = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// A boxed Color restores the text colour and returns the previous one boxed; null or
        /// another type returns null unchanged.
        /// </summary>
        private object set_FontColor(object value)
        {
            if (value is Color)
            {
                object r = _FontColor;
                if (_FontColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                    _FontColor = (Color)value;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// The event name is the literal string "AutoAdjectFontSize", so renaming the property does
        /// not change what the event reports.
        /// </summary>
        private bool _AutoAdjectFontSize;

        /// <summary>
        /// 自动调整文字的大小
        /// </summary>
        public bool AutoAdjectFontSize
        {
            get { return _AutoAdjectFontSize; }
            set
            {
                if (_AutoAdjectFontSize != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _AutoAdjectFontSize, -1, Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize);
                    unit.SetValue = set_AutoAdjectFontSize;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, value);
                    _AutoAdjectFontSize = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Restores the flag from a boxed bool and returns the previous flag; any other argument is
        /// ignored and gives null.
        /// </summary>
        private object set_AutoAdjectFontSize(object o)
        {
            if (o is bool)
            {
                object r = _AutoAdjectFontSize;
                if (_AutoAdjectFontSize != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, o);
                    _AutoAdjectFontSize = (bool)o;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// Only the reference is stored; the setter and callback keep whatever Font object they are
        /// given.
        /// </summary>
        private Font _Font;

        /// <summary>
        /// 文字所使用的字体
        /// </summary>
        public Font Font
        {
            get { return _Font; }
            set
            {
                // The change test uses Font's != operator, so whether two distinct fonts with the
                // same settings count as a change depends on how Font defines that operator.
                if (_Font != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _Font, -1, Properties.Resources.SectionDataLayer_Font);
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
            // Only an argument that is a Font passes; null or any other value returns null and
            // leaves _Font unchanged.
            if (value is Font)
            {
                object r = _Font;
                if (_Font != (Font)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);
                    _Font = (Font)value;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// Colour of the line itself, distinct from _FontColor used for the text.
        /// </summary>
        private Color _StrokeColor;

        /// <summary>
        /// 线条颜色
        /// </summary>
        public Color StrokeColor
        {
            get { return _StrokeColor; }
            set
            {
                if (_StrokeColor != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _StrokeColor, -1, Properties.Resources. SectionDataLayer_SetStrokeColor);
                    unit.SetValue = set_StrokeColor;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
                    _StrokeColor = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Returns the previous stroke colour, boxed, whenever the argument is a Color, so the
        /// opposite step can reapply it.
        /// </summary>
        private object set_StrokeColor(object value)
        {
            if (value is Color)
            {
                object r = _StrokeColor;
                if (_StrokeColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
                    _StrokeColor = (Color)value;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// May be null; both the setter and its callback accept null.
        /// </summary>
        private string _Text;

        /// <summary>
        /// 将要呈现的文字
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set
            {
                if (_Text != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, this._Text, -1, Properties.Resources.ActiveVisual_Control);
                    unit.SetValue = set_Text;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", _Text, value);
                    _Text = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Unlike set_SQLCode, this returns the previous text only when the value actually changes;
        /// an equal string, like a non-string argument, returns null and raises nothing.
        /// </summary>
        private object set_Text(object o)
        {
            if (o == null || o is string)
            {
                // Null passes the test above and becomes a null string here, which can clear
                // _Text.
                string value = (string)o;
                if (_Text != value)
                {
                    object r = _Text;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", _Text, value);
                    _Text = value;
                    OnPropertyReplaced(e);
                    return r;
                }
            }
            return null;
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public SectionDataLayer()
        {
            // Only Name and ID are assigned. Every field declared in this class keeps its default,
            // so a new instance starts with width 0.0 and line type 0, null strings, and false
            // flags.
            Name = Properties.Resources.SectionDataLayer;
            // ID is the fixed literal "Section" for every instance built through this constructor.
            ID = "Section";
        }

        /// <summary>
        /// Stored as a double with no range check. Because NaN never equals itself, assigning NaN
        /// passes the != test each time and records a fresh unit.
        /// </summary>
        private double _LineWidth;

        /// <summary>
        /// 线条的宽度
        /// </summary>
        public double LineWidth
        {
            get { return _LineWidth; }
            set
            {
                if (_LineWidth != value)
                {
                    // Example: changing the width from 1.5 to 2.0 stores 1.5 in the unit and
                    // reports old 1.5 and new 2.0 in the event.
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _LineWidth, -1, Properties.Resources.SectionDataLayer_SetLineWidth);
                    unit.SetValue = set_LineWidth;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineWidth", _LineWidth, value);
                    _LineWidth = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        private object set_LineWidth(object o)
        {
            // Unboxing needs the exact type, so only a boxed double passes; a boxed int such as 2
            // fails and returns null even though the number would fit.
            if (o is double)
            {
                double value = (double)o;
                // Continuing the example: calling this with 1.5 while the width is 2.0 writes 1.5
                // and returns boxed 2.0; calling it again with 1.5 returns null because nothing
                // changes.
                if (_LineWidth != value)
                {
                    object r = _LineWidth;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineWidth", _LineWidth, value);
                    _LineWidth = value;
                    OnPropertyReplaced(e);
                    return r;
                }
            }
            return null;
        }

        /// <summary>
        /// An int code for the line style; no range is checked, so any int is stored.
        /// </summary>
        private int _LineType;

        /// <summary>
        /// 线条的类型
        /// </summary>
        public int LineType
        {
            get { return _LineType; }
            set
            {
                if (_LineType != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _LineType, -1, Properties.Resources.SectionDataLayer_SetLineType);
                    unit.SetValue = set_LineType;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineType", _LineType, value);
                    _LineType = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        private object set_LineType(object o)
        {
            // Only a boxed int passes; a boxed long or short of the same number returns null. As
            // with set_LineWidth, an unchanged value also returns null.
            if (o is int)
            {
                int value = (int)o;
                if (_LineType != value)
                {
                    object r = _LineType;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineType", _LineType, value);
                    _LineType = (int)value;
                    OnPropertyReplaced(e);
                    return r;
                }
            }
            return null;
        }

        /// <summary>
        /// May be null; the setter treats null like any other value, so clearing it records a unit.
        /// </summary>
        private string _DataSourceName;

        /// <summary>
        /// 数据源的名称
        /// </summary>
        public string DataSourceName
        {
            get { return _DataSourceName; }
            set
            {
                if (_DataSourceName != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _DataSourceName, -1, Properties.Resources.ElementDataLayer_SetDataSourceName);
                    unit.SetValue = set_DataSourceName;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
                    _DataSourceName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// This uses an as-cast instead of a type test, so any non-string argument, null included,
        /// becomes null and clears the name. The previous name is returned only when the value
        /// changes; an equal one gives null.
        /// </summary>
        private object set_DataSourceName(object o)
        {
            string value = o as string;
            if (_DataSourceName != value)
            {
                object r = _DataSourceName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
                _DataSourceName = value;
                OnPropertyReplaced(e);
                return r;
            }
            return null;
        }

        private string _BindingName;

        /// <summary>
        /// 绑定的字段，本属性常用来绑定数据库的字段。
        /// </summary>
        public string BindingName
        {
            get { return _BindingName; }
            set
            {
                if (_BindingName != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _BindingName, -1, Properties.Resources.ElementDataLayer_SetBindingName);
                    unit.SetValue = set_BindingName;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
                    _BindingName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Same rules as set_DataSourceName, applied to _BindingName: a non-string argument clears
        /// the field, and an unchanged value returns null.
        /// </summary>
        private object set_BindingName(object o)
        {
            string value = o as string;
            if (_BindingName != value)
            {
                object r = _BindingName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
                _BindingName = value;
                OnPropertyReplaced(e);
                return r;
            }
            return null;
        }

        private bool _FillDataValid;

        /// <summary>
        /// 设置数据是否已经用数据源中的数据替代本层的内容。
        /// </summary>
        public bool FillDataValid
        {
            get { return _FillDataValid; }
            set
            {
                if (_FillDataValid != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _FillDataValid, -1, Properties.Resources.ElementDataLayer_FillDataValid);
                    unit.SetValue = set_FillDataValid;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
                    _FillDataValid = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Returns the previous flag whenever the argument is a bool, even when it equals the
        /// current one; other arguments give null.
        /// </summary>
        private object set_FillDataValid(object o)
        {
            if (o is bool)
            {
                object r = _FillDataValid;
                if (_FillDataValid != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);
                    _FillDataValid = (bool)o;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }
        /// <summary>
        /// VersionAdded = 2 marks this field as optional in the stream, as it does _DataSourceType,
        /// _ConnectionString, _TableName and both precision fields below. Older data leaves the
        /// strings null and the precisions 0.0.
        /// </summary>
        [OptionalField(VersionAdded=2)]
        private string _DataFormat;

        /// <summary>
        /// 数据格式化
        /// </summary>
        public string DataFormat
        {
            get { return _DataFormat; }
            set
            {
                if (_DataFormat != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _DataFormat, -1, Properties.Resources.DataElementDataLayer_DataFormat);
                    unit.SetValue = set_DataFormat;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, value);
                    _DataFormat = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// This callback restores DataFormat.
        /// </summary>
        private object set_DataFormat(object o)
        {
            // Null is accepted so undo can return DataFormat to an unset state; the previous
            // format is returned whenever the argument passes, changed or not.
            if (o == null || o is string)
            {
                object r = _DataFormat;
                if (_DataFormat != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, o);
                    _DataFormat = (string)o;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        [OptionalField(VersionAdded = 2)]
        private string _DataSourceType;

        /// <summary>
        /// 数据源类型
        /// </summary>
        public string DataSourceType
        {
            get { return _DataSourceType; }
            set
            {
                if (_DataSourceType != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _DataSourceType, -1, Properties.Resources.DataElementDataLayer_DataSourceType);
                    unit.SetValue = set_DataSourceType;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
                    _DataSourceType = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// This callback restores DataSourceType.
        /// </summary>
        private object set_DataSourceType(object o)
        {
            // Same rules as set_DataFormat: null or a string is accepted and the previous value is
            // returned; any other type returns null.
            if (o == null || o is string)
            {
                object r = _DataSourceType;
                if (_DataSourceType != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
                    _DataSourceType = (string)o;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// The null initializer runs only with the constructor; a deserialized instance whose
        /// stream lacks this field also ends up with null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _ConnectionString = null;

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString
        {
            get { return _ConnectionString; }
            set
            {
                if (_ConnectionString != value)
                {
                    // The unit keeps a reference to the previous connection string, so that string
                    // stays held by the unit after the property changes.
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _ConnectionString, -1, Properties.Resources.DataElementDataLayer_ConnectionString);
                    unit.SetValue = set_ConnectionString;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
                    _ConnectionString = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// This callback restores ConnectionString.
        /// </summary>
        private object set_ConnectionString(object o)
        {
            // Null or a string restores the connection string; the value it replaced is returned
            // even when the two are equal.
            if (o == null || o is string)
            {
                object r = _ConnectionString;
                if (_ConnectionString != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
                    _ConnectionString = (string)o;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        [OptionalField(VersionAdded = 2)]
        private string _TableName;

        /// <summary>
        /// 表的名称
        /// </summary>
        public string TableName
        {
            get { return _TableName; }
            set
            {
                if (_TableName != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _TableName, -1, Properties.Resources.DataSource_TableName);
                    unit.SetValue = set_TableName;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, value);
                    _TableName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// This callback restores TableName.
        /// </summary>
        private object set_TableName(object o)
        {
            // Accepts null to clear the table name and returns the previous name for the reverse
            // step; a non-string returns null.
            if (o == null || o is string)
            {
                object r = _TableName;
                if (_TableName != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, o);
                    _TableName = (string)o;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// A double with no range check; zero comes both from construction and from streams written
        /// without this field.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private double _Precision;

        /// <summary>
        /// 当前元素的精度
        /// </summary>
        public double Precision
        {
            get { return _Precision; }
            set
            {
                if (_Precision != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _Precision, -1, Properties.Resources.Element_Precision);
                    unit.SetValue = set_Precision;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, value);
                    _Precision = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Only a boxed double passes; a boxed int precision returns null and leaves _Precision
        /// unchanged.
        /// </summary>
        private object set_Precision(object o)
        {
            if (o is double)
            {
                object r = _Precision;
                if (_Precision != (double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, o);
                    _Precision = (double)o;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// Kept separate from _Precision, with its own undo label and event name, so changing one
        /// never records a unit for the other.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private double _PrecisionOfAngle;

        /// <summary>
        /// 当前元素角度的精度
        /// </summary>
        public double PrecisionOfAngle
        {
            get { return _PrecisionOfAngle; }
            set
            {
                if (_PrecisionOfAngle != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.Replace, UndoKind.Replace, _PrecisionOfAngle, -1, Properties.Resources.Element_PrecisionOfAngle);
                    unit.SetValue = set_PrecisionOfAngle;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
                    _PrecisionOfAngle = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Mirrors set_Precision for the angle value, returning the previous value boxed whenever
        /// the argument is a double.
        /// </summary>
        private object set_PrecisionOfAngle(object o)
        {
            if (o is double)
            {
                object r = _PrecisionOfAngle;
                if (_PrecisionOfAngle != (double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
                    _PrecisionOfAngle = (double)o;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }
    }
}
