/*
 * Holds the editable state of a right-angled triangle element: three points, stroke and fill
 * colors, line width and line type, text with its font, color and alignment, lock, selection and
 * background flags, data-source settings, and positioning precisions. Every public setter follows
 * one sequence. When the new value differs, it builds a UnitUndo that holds the old value and
 * points at a private set_ callback. It then captures a PropertyReplaceEventArgs with the old and
 * new values, stores the field, raises OnPropertyReplaced and finally hands the undo to
 * OnBringUnitUndo. The set_ callbacks take a boxed value, swap it in without creating any new undo
 * entry and give back the value they replaced; they give back null for an argument of the wrong
 * type, and some also give back null when nothing changed. The class is binary-serializable, and
 * fields marked OptionalField may be missing from older serialized data.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Fennerel;

using Fennerel.Undo;




namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// 直角三角形DataLayer。
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = true)]
    public sealed class RightAngledTriangleDataLayer : DataLayer
    {

        #region 构造项目


        /// <summary>
        /// 初始化。
        /// </summary>
        public RightAngledTriangleDataLayer()
        {

            // Name is read from the project's resource table, while ID is a fixed literal, so
            // every instance carries the same ID. No other field is set here: strings and Font
            // start null, colors start as Color.Empty, points and OriginSize start at zero,
            // numbers at 0 and flags at false. A new layer therefore has LineWidth 0 and LineType
            // 0 until a setter runs.
            Name = Properties.Resources.RightAngledTriangleDataLayer;
            ID = "RightAngledTriangle";

        }

        #endregion

        #region 属性

        #region 数据源

        /// <summary>
        /// SQL语句、<see cref="TableName"/>
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private string _SQLCode;

        /// <summary>
        /// SQL语句
        /// </summary>
        public string SQLCode
        {
            // A plain field read, with no default or lazy value; a new layer returns null here.
            get { return _SQLCode; }
            set
            {
                // String != compares contents, so assigning an equal string from another source
                // records nothing. Null and "" count as different, so switching between them
                // records an undo step.
                if (_SQLCode != value)
                {
                    // Every setter in this class builds its undo with the same argument shape: two
                    // UndoKind.元素属性值 values, the value held before the change, -1 and a resource
                    // caption. Only the captured value and the callback differ from property to
                    // property.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, _SQLCode, -1, Properties.Resources.Element_SQLCode);
                    undo.SetValue = new SetValue(this.set_SQLCode);
                    // The event args are built before the field is overwritten because they must
                    // carry the old value; after the next line that value is no longer in the
                    // field.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
                    _SQLCode = value;
                    // The order is field, then change event, then undo. Anything the change event
                    // reads back from this object already sees the new SQL, and the undo step
                    // reaches OnBringUnitUndo only after the event has run.
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo/redo callback for SQLCode. Any non-string leaves the field
        /// untouched and returns null. A string returns the value held before the call, even when
        /// it equals the current one, so the swap can be repeated.
        /// </summary>
        object set_SQLCode(object o)
        {

            // The explicit null test is needed because null fails the is test, and it lets a null
            // SQLCode be restored. For example, with _SQLCode "SELECT 1" and o null, the field
            // becomes null and "SELECT 1" comes back.
            if (o == null || o is string)
            {
                string getValue = this._SQLCode;
                string code = (string)o;
                if (_SQLCode != code)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
                    _SQLCode = code;
                    OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;

        }

        #endregion

        #region OriginSize

        /// <summary>
        /// 原始大小。
        /// </summary>
        private Size _OriginSize;

        /// <summary>
        /// 获取或设置值指示在缩放大小时控件的原始大小。
        /// </summary>
        public Size OriginSize
        {
            get
            {
                return this._OriginSize;
            }
            set
            {
                // Size equality compares Width and Height, so assigning a new Size(100, 50) over
                // an existing (100, 50) records no undo step.
                if (this._OriginSize != value)
                {
                    // Size is a struct, so boxing it into the undo takes a copy; later changes to
                    // _OriginSize do not alter the captured value.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._OriginSize, -1, Properties.Resources.RightAngledTriangleDataLayer_OriginSize);
                    undo.SetValue = new SetValue(this.set_OriginSize);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", this._OriginSize, value);
                    this._OriginSize = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }

            }
        }

        /// <summary>
        /// Undo callback for OriginSize. A Size argument is applied if it differs, and the previous
        /// size comes back even when it was equal. A null or non-Size argument changes nothing and
        /// gives null. Example: with the field at (200, 100), calling with (100, 50) stores (100,
        /// 50) and returns a boxed (200, 100); calling again with that result restores (200, 100).
        /// </summary>
        private object set_OriginSize(object value)
        {
            if (value is Size)
            {
                Size getValue = this._OriginSize;
                Size old = (Size)value;
                if (this._OriginSize != old)
                {
                    // The event receives the boxed argument as its new value rather than the
                    // unboxed copy; both hold the same Size.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", this._OriginSize, value);
                    this._OriginSize = old;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }

        #endregion


        /// <summary>
        /// 文本显示属性。
        /// </summary>
        private Alignment _TextAlignment;

        /// <summary>
        /// 获取或设置值控制文本显示的属性。
        /// </summary>
        public Alignment TextAlignment
        {
            get
            {
                return this._TextAlignment;
            }
            set
            {
                // The undo step and the change event happen only when the alignment actually
                // changes; re-assigning the current alignment does nothing.
                if (this._TextAlignment != value)
                {
                    // The alignment held before the change is what the undo step will carry back.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._TextAlignment, -1, Properties.Resources.RightAngledTriangleDataLayer_TextAlignment);
                    undo.SetValue = new SetValue(this.set_TextAlignment);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", this._TextAlignment, value);
                    this._TextAlignment = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for TextAlignment, with the same shape as set_OriginSize. An Alignment
        /// argument is applied if it differs, and the previous alignment is returned either way. A
        /// null or other type fails the is test, changes nothing and gives null.
        /// </summary>
        private object set_TextAlignment(object value)
        {
            if (value is Alignment)
            {
                Alignment getValue = this._TextAlignment;
                Alignment old = (Alignment)value;
                if (this._TextAlignment != old)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", this._TextAlignment, value);
                    this._TextAlignment = old;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }

        /// <summary>
        /// 指示是否锁定，锁定的元素不能进行编辑。
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private bool _IsLocked;

        /// <summary>
        /// 获取或设置值指示是否锁定，锁定的元素不能进行编辑。
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return this._IsLocked;
            }
            set
            {
                // Because of this early check, assigning true twice in a row records one undo step
                // only.
                if (this._IsLocked != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._IsLocked, -1, Properties.Resources.RightAngledTriangleDataLayer_IsLocked);
                    undo.SetValue = new SetValue(this.set_IsLocked);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", this._IsLocked, value);
                    // Per the field summary, a locked element cannot be edited; this class only
                    // stores the flag and applies no lock itself. Every setter here, including
                    // this one, still runs when IsLocked is true.
                    this._IsLocked = value;
                    //表示，定义元素的属性已改变
                    this.OnPropertyReplaced(e);
                    //通知撤销动作
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for IsLocked. A boxed bool is applied if it differs, and the previous flag
        /// is returned even when unchanged. Example: with _IsLocked true, calling with false clears
        /// it and returns true. Any other argument, null included, gives null.
        /// </summary>
        private object set_IsLocked(object value)
        {
            if (value is bool)
            {
                bool getValue = this._IsLocked;
                bool old = (bool)value;
                if (this._IsLocked != old)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", this._IsLocked, value);
                    this._IsLocked = old;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }

        /// <summary>
        /// 指示是否被选择，如果被选择。
        /// </summary>
        private bool _IsSelected;
        /// <summary>
        /// 获取或设置值指示是否被选择。
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this._IsSelected;
            }
            set
            {
                if (this._IsSelected != value)
                {
                    // Selection changes go through the same undo path as every other property, so
                    // selecting and deselecting each produce an undo step.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._IsSelected, -1, Properties.Resources.RightAngledTriangleDataLayer_IsSelected);
                    undo.SetValue = new SetValue(this.set_IsSelected);
                    // Only this setter in the class marks its undo with Accessary = true; every
                    // other setter leaves that property as the constructor set it.
                    undo.Accessary = true;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", this._IsSelected, value);
                    this._IsSelected = value;
                    //表示，定义元素的属性已改变
                    this.OnPropertyReplaced(e);
                    //通知撤销动作
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for IsSelected. It restores the flag and raises the change event, but it
        /// does not touch Accessary, which belongs to the UnitUndo built by the setter.
        /// </summary>
        private object set_IsSelected(object value)
        {
            if (value is bool)
            {
                bool getValue = this._IsSelected;
                bool old = (bool)value;
                if (this._IsSelected != old)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", this._IsSelected, value);
                    this._IsSelected = old;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }

        /// <summary>
        /// 指示背景，如果False则背景为FillColor
        /// </summary>
        private bool _IsBackground;

        /// <summary>
        /// 获取或设置值指示背景，如果False则背景为FillColor
        /// </summary>
        public bool IsBackground
        {
            get
            {
                return this._IsBackground;
            }
            set
            {
                // Per the field summary, false means the background is FillColor. This class reads
                // IsBackground only in its getter and does not switch FillColor itself.
                if (this._IsBackground != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._IsBackground, -1, Properties.Resources.RightAngledTriangleDataLayer_IsBackground);
                    undo.SetValue = new SetValue(this.set_IsBackground);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", this._IsBackground, value);
                    this._IsBackground = value;
                    this.OnPropertyReplaced(e); //表示，定义元素的属性已改变
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));  //通知撤销动作
                }
            }
        }

        /// <summary>
        /// Undo callback for IsBackground. A boxed bool is applied if it differs, and the previous
        /// flag is returned even when unchanged; any other argument gives null.
        /// </summary>
        private object set_IsBackground(object o)
        {
            if (o is bool)
            {
                bool getValue = this._IsBackground;
                bool value = (bool)o;
                if (this._IsBackground != value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", this._IsBackground, o);
                    this._IsBackground = value;
                    OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }

        /// <summary>
        /// Starts as Color.Empty, because default(Color) equals Color.Empty.
        /// </summary>
        private Color _FontColor;

        /// <summary>
        /// 获取或设置字体颜色，如果非Color.Empty就忽略Font的颜色属性。
        /// </summary>
        public Color FontColor
        {
            get
            {
                return this._FontColor;
            }
            set
            {
                // Color equality compares the four ARGB channels.
                if (this._FontColor != value)
                {
                    // Color is a struct, so the old color is boxed into the undo as a copy.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._FontColor, -1, Properties.Resources.RightAngledTriangleDataLayer_FontColor);
                    undo.SetValue = new SetValue(this.set_FontColor);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", this._FontColor, value);
                    this._FontColor = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for FontColor. A boxed Color is applied if it differs, and the previous
        /// color is returned either way. A null or other type gives null, so this path cannot store
        /// a null, but it can restore Color.Empty as a value.
        /// </summary>
        private object set_FontColor(object value)
        {
            if (value is Color)
            {
                Color getValue = this._FontColor;
                Color color = (Color)value;
                if (this._FontColor != color)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", this._FontColor, value);
                    this._FontColor = color;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }
        /// <summary>
        /// 是否自动适应字体大小为控件大小，字体大小以Font的Size属性记录。
        /// </summary>
        private bool _AutoAdjectFontSize;

        /// <summary>
        /// 获取或设置值，控制获取或是否自动适应字体大小为控件大小，字体大小以Font的Size属性记录。
        /// </summary>
        public bool AutoAdjectFontSize
        {
            get
            {
                return this._AutoAdjectFontSize;
            }
            set
            {
                if (this._AutoAdjectFontSize != value)
                {
                    // As with the other flags, a change from false to true captures false as the
                    // value to go back to.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._AutoAdjectFontSize, -1, Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize);
                    undo.SetValue = new SetValue(this.set_AutoAdjectFontSize);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", this._AutoAdjectFontSize, value);
                    this._AutoAdjectFontSize = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for AutoAdjectFontSize. A boxed bool is applied if it differs, and the
        /// previous flag is returned even when unchanged; any other argument gives null.
        /// </summary>
        private object set_AutoAdjectFontSize(object o)
        {
            if (o is bool)
            {
                bool getValue = this._AutoAdjectFontSize;
                bool value = (bool)o;
                if (this._AutoAdjectFontSize != value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", this._AutoAdjectFontSize, o);
                    this._AutoAdjectFontSize = value;
                    this.OnPropertyReplaced(e);
                }

                return getValue;
            }

            return null;
        }

        /// <summary>
        /// Starts null, so Font can return null until a value is assigned.
        /// </summary>
        private Font _Font;




        /// <summary>
        /// 显示文本的字体。
        /// </summary>
        public Font Font
        {
            get
            {
                return this._Font;
            }
            set
            {
                // Font's equality operator compares values. A new Font with identical settings
                // counts as no change and records no undo step.
                if (this._Font != value)
                {
                    // The undo keeps a reference to the old Font object; nothing here copies it.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._Font, -1, Properties.Resources.RightAngledTriangleDataLayer_Font);
                    undo.SetValue = new SetValue(this.set_Font);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", this._Font, value);
                    this._Font = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo/redo callback for Font. A null argument is applied, so undo can restore a null
        /// font through this path. Any other non-Font type returns null.
        /// </summary>
        private object set_Font(object value)
        {
            // Null fails the is test, so the explicit check is what allows a null font through.
            // Example: with a Font set and a null argument, the field becomes null and the
            // previous Font is returned.
            if (value == null || value is Font)
            {
                Font getValue = this._Font;
                Font font = (Font)value;
                // This is also a value comparison, so a different instance with equal settings
                // is not swapped in.
                if (this._Font != font)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", this._Font, value);
                    this._Font = font;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }

            return null;
        }

        /// <summary>
        /// Starts as Color.Empty, like the other colors in this class.
        /// </summary>
        private Color _StrokeColor;

        /// <summary>
        /// 获取或设置边框颜色。
        /// </summary>
        public Color StrokeColor
        {
            get
            {
                return this._StrokeColor;
            }
            set
            {
                // The undo step and the change event happen only when the stroke color changes;
                // re-assigning the same color does nothing.
                if (this._StrokeColor != value)
                {
                    // The old stroke color is boxed into the undo as a copy.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._StrokeColor, -1, Properties.Resources.RightAngledTriangleDataLayer_SetStrokeColor);
                    undo.SetValue = new SetValue(this.set_StrokeColor);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor", this._StrokeColor, value);
                    this._StrokeColor = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for StrokeColor. A boxed Color is applied if it differs, and the previous
        /// color is returned even when equal; a null or other type gives null.
        /// </summary>
        private object set_StrokeColor(object value)
        {
            if (value is Color)
            {
                Color getValue = this._StrokeColor; //记录原来的颜色
                Color color = (Color)value;         //读取要设置的颜色
                if (this._StrokeColor != color)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor", this._StrokeColor, value);
                    this._StrokeColor = color;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }

        /// <summary>
        /// Starts as Color.Empty. Per the IsBackground summary, this color serves as the background
        /// when IsBackground is false.
        /// </summary>
        private Color _FillColor;

        /// <summary>
        /// 获取或设置壳体颜色。
        /// </summary>
        public Color FillColor
        {
            get
            {
                return this._FillColor;
            }
            set
            {
                // The undo step and the change event happen only when the fill color changes;
                // re-assigning the same color does nothing.
                if (this._FillColor != value)
                {
                    // The old fill color is boxed into the undo as a copy.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._FillColor, -1, Properties.Resources.RightAngledTriangleDataLayer_SetFillColor);
                    undo.SetValue = new SetValue(this.set_FillColor);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", this._FillColor, value);
                    this._FillColor = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for FillColor, with the same rule as set_StrokeColor: a Color is applied
        /// if it differs and the prior color is returned; anything else gives null.
        /// </summary>
        private object set_FillColor(object value)
        {
            if (value is Color)
            {
                Color getValue = this._FillColor; //记录原来的颜色
                Color color = (Color)value;       //读取要设置的颜色
                if (this._FillColor != color)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", this._FillColor, value);
                    this._FillColor = color;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }

        /// <summary>
        /// Starts null, and null stays a valid value through both the setter and its callback.
        /// </summary>
        private string _Text;

        /// <summary>
        /// 获取或设置文本。
        /// </summary>
        public string Text
        {
            get
            {
                return this._Text;
            }
            set
            {
                // String contents are compared, and null and "" differ, so clearing "" to null
                // records an undo step.
                if (this._Text != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._Text, -1, Properties.Resources.RightAngledTriangleDataLayer_SetText);
                    undo.SetValue = new SetValue(this.set_Text);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", this._Text, value);
                    this._Text = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo/redo callback for Text. A non-string argument changes nothing and returns null,
        /// while null is applied. Unlike most callbacks here, an equal string also returns null rather than the
        /// current text.
        /// </summary>
        object set_Text(object o)
        {

            // The as cast yields null both for a null argument and for a non-string argument; the
            // condition below tells these two cases apart by testing o.
            string value = o as string;

            // Both conditions must hold. A null argument restores a null text.
            if ((o == null || value != null) && this._Text != value)
            {
                //记录原来的文本
                string getValue = this._Text;
                // The event is given the cast string rather than o, so its new value is either a
                // string or null.
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", this._Text, value);
                this._Text = value;
                this.OnPropertyReplaced(e);


                // A null result is ambiguous here. Example: with _Text null and o "Hi", the text
                // becomes "Hi" and the result is null, which is the same result as a call that
                // changed nothing.
                return getValue;


            }

            return null;

        }

        /// <summary>
        /// 直角顶点坐标。
        /// </summary>
        private Point _Vertex;

        /// <summary>
        /// 获取直角顶点坐标。
        /// </summary>
        public Point Vertex
        {
            get
            {
                return this._Vertex;
            }
            set
            {
                // Point equality compares X and Y. The setters change Vertex, DotOne and DotTwo
                // each on its own and check no geometry among the three points.
                if (this._Vertex != value)
                {
                    // Point is a struct, so the old vertex is boxed into the undo as a copy.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._Vertex, -1, Properties.Resources.RightAngledTriangleDataLayer_SetVertex);
                    undo.SetValue = new SetValue(this.set_Vertex);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Vertex", this._Vertex, value);
                    this._Vertex = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for Vertex. A Point is applied only if it differs, and the previous point
        /// is returned only in that case. An equal Point or a non-Point gives null. Example: with
        /// _Vertex (10, 20), calling with (0, 0) stores (0, 0) and returns (10, 20); repeating the
        /// same call returns null.
        /// </summary>
        object set_Vertex(object o)
        {
            if (o is Point)
            {
                Point value = (Point)o;
                if (this._Vertex != value)
                {
                    //记录原来的坐标
                    Point getValue = this._Vertex;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Vertex", this._Vertex, value);
                    this._Vertex = value;
                    this.OnPropertyReplaced(e);

                    return getValue;

                }

            }

            return null;

        }

        /// <summary>
        /// 点一坐标（两个）。
        /// </summary>
        private Point _DotOne;

        /// <summary>
        /// 获取或设置点一坐标。
        /// </summary>
        public Point DotOne
        {
            get
            {
                return this._DotOne;
            }
            set
            {
                // A new point equal to the current DotOne, compared by X and Y, records no undo
                // step.
                if (this._DotOne != value)
                {
                    // Point is a struct, so the old DotOne is boxed into the undo as a copy.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._DotOne, -1, Properties.Resources.RightAngledTriangleDataLayer_SetDotOne);
                    undo.SetValue = new SetValue(this.set_DotOne);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DotOne", this._DotOne, value);
                    this._DotOne = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }


        /// <summary>
        /// Undo callback for DotOne, with the same rule as set_Vertex: the previous point is
        /// returned only when the value changed, and null otherwise or for a non-Point argument.
        /// </summary>
        object set_DotOne(object o)
        {
            if (o is Point)
            {
                Point value = (Point)o;
                if (this._DotOne != value)
                {
                    //记录原来的坐标
                    Point getValue = this._DotOne;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DotOne", this._DotOne, value);
                    this._DotOne = value;
                    this.OnPropertyReplaced(e);

                    return getValue;

                }

            }

            return null;

        }

        /// <summary>
        ///  点二坐标（两个）。
        /// </summary>
        private Point _DotTwo;

        /// <summary>
        /// 获取或设置点二坐标。
        /// </summary>
        public Point DotTwo
        {
            get
            {
                return this._DotTwo;
            }
            set
            {
                // A new point equal to the current DotTwo, compared by X and Y, records no undo
                // step.
                if (this._DotTwo != value)
                {
                    // Point is a struct, so the old DotTwo is boxed into the undo as a copy.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._DotTwo, -1, Properties.Resources.RightAngledTriangleDataLayer_SetDotTwo);
                    undo.SetValue = new SetValue(this.set_DotTwo);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DotTwo", this._DotTwo, value);
                    this._DotTwo = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for DotTwo, with the same rule as set_Vertex: the previous point is
        /// returned only on a change, and null for an equal point or any other argument.
        /// </summary>
        object set_DotTwo(object o)
        {
            if (o is Point)
            {
                Point value = (Point)o;
                if (this._DotTwo != value)
                {
                    //记录原来的坐标
                    Point getValue = this._DotTwo;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DotTwo", this._DotTwo, value);
                    this._DotTwo = value;
                    this.OnPropertyReplaced(e);

                    return getValue;

                }

            }

            return null;

        }

        /// <summary>
        /// 线宽(线头长度)。
        /// </summary>
        private double _LineWidth;




        /// <summary>
        /// 获取或设置线宽。
        /// </summary>
        public double LineWidth
        {
            get
            {
                return this._LineWidth;
            }
            set
            {
                // This is a double comparison with no tolerance, so 1.0 and 1.0000001 count as a
                // change. Because NaN != NaN is true, assigning NaN over a NaN width records a new
                // undo step every time.
                if (this._LineWidth != value)
                {
                    // No range check is made; zero or negative widths are stored and undone like
                    // any other value.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._LineWidth, -1, Properties.Resources.RightAngledTriangleDataLayer_SetLineWidth);
                    undo.SetValue = new SetValue(this.set_LineWidth);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineWidth", this._LineWidth, value);
                    this._LineWidth = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        object set_LineWidth(object o)
        {
            // The is test needs a boxed double. A boxed int 2 fails it, leaves the width unchanged
            // and gives null. The setter captures the old width as a double.
            if (o is double)
            {
                double value = (double)o;
                if (this._LineWidth != value)
                {
                    //记录原来的线宽
                    double getValue = this._LineWidth;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineWidth", this._LineWidth, value);
                    this._LineWidth = value;
                    this.OnPropertyReplaced(e);

                    // The previous width is returned only when the value changed; an equal width
                    // falls through to null.
                    return getValue;

                }

            }

            return null;

        }

        /// <summary> 
        /// 线条类型[0：直线；1：虚线]，获取或设置线条类型[0：、直线；1：虚线]
        /// </summary>
        private int _LineType;

        /// <summary>
        /// 获取或设置线条类型[0：直线；1：虚线]
        /// </summary>
        public int LineType
        {
            get
            {
                return this._LineType;
            }
            set
            {

                // Per the summary, 0 is a solid line and 1 a dashed one, but no range check is
                // made: -1 or 5 is stored and undone like any other int.
                if (this._LineType != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._LineType, -1, Properties.Resources.RightAngledTriangleDataLayer_SetLineType);
                    undo.SetValue = new SetValue(this.set_LineType);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineType", this._LineType, value);
                    this._LineType = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for LineType. A boxed int is applied only if it differs, and the old type
        /// is returned only in that case; an equal int or another type gives null.
        /// </summary>
        object set_LineType(object o)
        {

            if (o is int)
            {
                int value = (int)o;
                if (this._LineType != value)
                {
                    //记录线条模式，用于返回操作状态期间。
                    int getValue = this._LineType;

                    // The event receives the boxed argument o as its new value, not the unboxed
                    // int; both hold the same number.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineType", this._LineType, o);
                    this._LineType = value;

                    this.OnPropertyReplaced(e);
                    return getValue;
                }
            }
            return null;
        }


        #region 数据源

        /// <summary>
        /// 数据源名称。
        /// </summary>
        private string _DataSourceName;

        /// <summary>
        /// 获取或设置数据源名称。
        /// </summary>
        public string DataSourceName
        {

            get
            {
                return this._DataSourceName;
            }
            set
            {
                // String contents are compared, so null and "" count as different names and each
                // switch between them records an undo step.
                if (this._DataSourceName != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._DataSourceName, -1, Properties.Resources.ElementDataLayer_SetDataSourceName);
                    undo.SetValue = new SetValue(this.set_DataSourceName);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", this._DataSourceName, value);
                    this._DataSourceName = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for DataSourceName. Unlike the string callbacks that test the type first,
        /// this one takes any argument through as. Example: with _DataSourceName "Orders" and o the
        /// boxed int 42, the name becomes null and "Orders" is returned.
        /// </summary>
        object set_DataSourceName(object o)
        {
            string name = o as string;

            // When nothing changes, the method falls through to null, so null can mean either no
            // change or a previous null name.
            if (this._DataSourceName != name)
            {
                string getValue = this._DataSourceName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", this._DataSourceName, name);
                this._DataSourceName = name;
                this.OnPropertyReplaced(e);

                return getValue;

            }

            return null;

        }

        /// <summary>
        /// 绑定数据名称。
        /// </summary>
        private string _BindingName;

        /// <summary>
        /// 获取或设置绑定的名称。
        /// </summary>
        public string BindingName
        {
            get
            {
                return this._BindingName;
            }
            set
            {
                // String contents are compared, so an equal name records nothing, while a switch
                // between null and "" does record a step.
                if (this._BindingName != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._BindingName, -1, Properties.Resources.ElementDataLayer_SetBindingName);
                    undo.SetValue = new SetValue(this.set_BindingName);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", this._BindingName, value);
                    this._BindingName = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for BindingName, with the same rule as set_DataSourceName. A non-string
        /// argument is treated as null. The old name is returned only on a change, and null is
        /// returned otherwise.
        /// </summary>
        object set_BindingName(object o)
        {
            string name = o as string;

            if (this._BindingName != name)
            {
                string getValue = this._BindingName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", this._BindingName, name);
                this._BindingName = name;
                this.OnPropertyReplaced(e);

                return getValue;
            }

            return null;

        }

        /// <summary>
        /// 填充数据成功与否。
        /// </summary>
        private bool _FillDataValid;
        /// <summary>
        /// 获取或设置值指示数据填充是否成功。
        /// </summary>
        public bool FillDataValid
        {
            get
            {
                return this._FillDataValid;
            }
            set
            {
                // The undo step and the change event happen only when the flag flips; assigning
                // the same value again does nothing.
                if (this._FillDataValid != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._FillDataValid, -1, Properties.Resources.ElementDataLayer_FillDataValid);
                    undo.SetValue = new SetValue(this.set_FillDataValid);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", this._FillDataValid, value);
                    this._FillDataValid = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for FillDataValid. A boxed bool is applied if it differs, and the previous
        /// flag is returned even when unchanged; any other argument gives null.
        /// </summary>
        private object set_FillDataValid(object o)
        {
            if (o is bool)
            {
                bool getValue = this._FillDataValid;
                bool value = (bool)o;
                if (this._FillDataValid != value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", this._FillDataValid, o);
                    this._FillDataValid = value;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }

        /// <summary>
        /// 数据格式化字符串 。
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _DataFormat;

        /// <summary>
        /// 获取或设置格式化掩码。
        /// </summary>
        public string DataFormat
        {
            get
            {
                return this._DataFormat;
            }
            set
            {
                // String contents are compared, and null and "" differ, so clearing a format to ""
                // after null records an undo step.
                if (this._DataFormat != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._DataFormat, -1, Properties.Resources.DataElementDataLayer_DataFormat);
                    undo.SetValue = new SetValue(this.set_DataFormat);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", this._DataFormat, value);
                    this._DataFormat = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo/redo callback for DataFormat. The prior
        /// format is returned even when unchanged.
        /// </summary>
        private object set_DataFormat(object o)
        {
            // Null fails the is test, so it is allowed through explicitly; a null DataFormat can
            // then be restored by the callback.
            if (o == null || o is string)
            {
                string getValue = this._DataFormat;
                string format = (string)o;
                if (this._DataFormat != format)
                {
                    // The event receives o rather than the cast string; both refer to the same
                    // string or are both null.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", this._DataFormat, o);
                    this._DataFormat = format;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }

        /// <summary>
        /// 数据源类型。
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _DataSourceType;

        /// <summary>
        /// 获取或设置数据源类型。
        /// </summary>
        public string DataSourceType
        {
            get
            {
                return this._DataSourceType;
            }
            set
            {
                // String contents are compared, so an equal value records nothing, while a switch
                // between null and "" does record a step.
                if (this._DataSourceType != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._DataSourceType, -1, Properties.Resources.DataElementDataLayer_DataSourceType);
                    undo.SetValue = new SetValue(this.set_DataSourceType);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", this._DataSourceType, value);
                    this._DataSourceType = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo/redo callback for DataSourceType. A string is applied and the prior value
        /// returned. Another type returns null.
        /// </summary>
        private object set_DataSourceType(object o)
        {
            // Null fails the is test, so it is allowed through explicitly; this lets an unset
            // DataSourceType be restored.
            if (o == null || o is string)
            {
                string getValue = this._DataSourceType;
                string value = (string)o;
                if (this._DataSourceType != value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", this._DataSourceType, o);
                    this._DataSourceType = value;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;

        }

        /// <summary>
        /// 提供者连接数据源的字符串。
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _ConnectionString;

        /// <summary>
        /// 获取或设置提供者连接数据源的字符串。
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return this._ConnectionString;
            }
            set
            {
                // String contents are compared, so an equal connection string records nothing,
                // while a switch between null and "" does record a step.
                if (this._ConnectionString != value)
                {
                    // The full previous connection string is held in the undo step as it stood.
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._ConnectionString, -1, Properties.Resources.DataElementDataLayer_ConnectionString);
                    undo.SetValue = new SetValue(this.set_ConnectionString);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", this._ConnectionString, value);
                    this._ConnectionString = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo/redo callback for ConnectionString, with the same rule as DataSourceType.
        /// </summary>
        private object set_ConnectionString(object o)
        {
            // Null is allowed through explicitly because it fails the is test, so an unset
            // connection string can be restored.
            if (o == null || o is string)
            {
                string getValue = this._ConnectionString;
                string value = (string)o;
                if (this._ConnectionString != value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", this._ConnectionString, o);
                    this._ConnectionString = value;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;

        }
        /// <summary>
        /// 数据表名称。
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _TableName;

        /// <summary>
        /// 获取或设置数据表（视图）名称。
        /// </summary>
        public string TableName
        {
            get
            {
                return this._TableName;
            }
            set
            {
                // String contents are compared, so an equal table name records nothing, while a
                // switch between null and "" does record a step.
                if (this._TableName != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._TableName, -1, Properties.Resources.DataSource_TableName);
                    undo.SetValue = new SetValue(this.set_TableName);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", this._TableName, value);
                    this._TableName = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo/redo callback for TableName. A string is applied if it differs and the prior name
        /// is returned. A non-string returns null.
        /// </summary>
        private object set_TableName(object o)
        {
            // Null is allowed through explicitly because it fails the is test, so an unset table
            // name can be restored.
            if (o == null || o is string)
            {
                string getValue = this._TableName;
                string value = (string)o;
                if (this._TableName != value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", this._TableName, o);
                    this._TableName = value;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }

        #endregion

        #region Precision
        /// <summary>
        /// With OptionalField, BinaryFormatter does not fail when deserializing data that lacks
        /// this field; the field keeps its default, so Precision reads 0 after such a load.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private double _Precision;

        /// <summary>
        /// 获取或设置元素定位的精度。
        /// <para>使用游标键移动元素时的偏移值。</para>
        /// </summary>
        public double Precision
        {
            get
            {
                return this._Precision;
            }
            set
            {
                // This is an exact double comparison; a zero or negative step is accepted, since
                // nothing here limits its range.
                if (this._Precision != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._Precision, -1, Properties.Resources.Element_Precision);
                    undo.SetValue = new SetValue(this.set_Precision);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", this._Precision, value);
                    this._Precision = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for Precision. A boxed double is applied if it differs, and the previous
        /// value is returned even when equal. A boxed int or another type gives null.
        /// </summary>
        private object set_Precision(object o)
        {
            if (o is double)
            {
                // Double and double name the same System.Double type, so this behaves like the
                // other double callbacks.
                Double getValue = this._Precision;
                Double value = (Double)o;
                if (this._Precision != value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", this._Precision, o);
                    this._Precision = value;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }


        #endregion

        #region PrecisionOfRotate
        /// <summary>
        /// OptionalField lets data without this field deserialize without error, leaving
        /// PrecisionOfAngle at 0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private double _PrecisionOfAngle;

        /// <summary>
        /// 获取或设置值指示调整角度的精度，单位为度。
        /// </summary>
        public double PrecisionOfAngle
        {
            get
            {
                return this._PrecisionOfAngle;
            }
            set
            {
                // This is an exact double comparison with no range check, so for example 0, 15 or
                // 360 degrees are all stored as given.
                if (this._PrecisionOfAngle != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._PrecisionOfAngle, -1, Properties.Resources.Element_PrecisionOfAngle);
                    undo.SetValue = new SetValue(this.set_PrecisionOfAngle);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", this._PrecisionOfAngle, value);
                    this._PrecisionOfAngle = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for PrecisionOfAngle. A boxed double is applied if it differs, and the
        /// previous value is returned even when unchanged; any other type gives null.
        /// </summary>
        private object set_PrecisionOfAngle(object o)
        {
            if (o is double)
            {
                double getValue = this._PrecisionOfAngle;
                double value = (double)o;
                if (this._PrecisionOfAngle != value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", this._PrecisionOfAngle, o);
                    this._PrecisionOfAngle = value;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }
        #endregion

        #region FilletRadius
        /// <summary>
        /// 圆角采样半径。
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private double _FilletRadius;

        /// <summary>
        /// 获取或设置值指示圆角采样半径。
        /// </summary>
        public double FilletRadius
        {
            get
            {
                return this._FilletRadius;
            }
            set
            {
                // The field is marked OptionalField with version 3, so it reads 0 after loading
                // data that lacks it. Any double, negative ones included, is accepted here.
                if (this._FilletRadius != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.元素属性值, UndoKind.元素属性值, this._FilletRadius, -1, Properties.Resources.Element_FilletRadius);
                    undo.SetValue = new SetValue(this.set_FilletRadius);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FilletRadius", this._FilletRadius, value);
                    this._FilletRadius = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Undo callback for FilletRadius. A boxed double is applied if it differs, and the
        /// previous radius is returned either way. A boxed int or a null argument gives null and
        /// leaves the radius unchanged.
        /// </summary>
        private object set_FilletRadius(object o)
        {
            if (o is double)
            {
                double getValue = this._FilletRadius;
                double value = (double)o;
                if (this._FilletRadius != value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FilletRadius", this._FilletRadius, o);
                    this._FilletRadius = value;
                    this.OnPropertyReplaced(e);
                }
                return getValue;
            }
            return null;
        }
        #endregion

        #endregion

    }
}
