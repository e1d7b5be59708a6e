/*
 * Holds the settings of an auto-text layer and makes each change to them undoable. Every property
 * with a setter follows one pattern. The setter ignores an equal value. Otherwise it records the
 * old value in a UnitUndo whose SetValue is a private callback for the same field, stores the new
 * value, raises OnPropertyReplaced and then hands the undo to OnBringUnitUndo. The callbacks write
 * the field directly and raise OnPropertyReplaced but never OnBringUnitUndo, so this class adds no
 * undo entry when a callback runs. The SideFrames collection is passed to the base AddChildUndo
 * both on construction and after deserialization, and deserialization seeds defaults for two
 * fields that older streams lack.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

using Fennerel;
using Fennerel.Undo;
using Fennerel.DataLayers.Lable.Properties;

namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// 自动文本数据层
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public sealed class AutoTextDataLayer : DataLayer
    {
        #region 字段及属性

        /// <summary>
        /// OptionalField lets a stream written before this field existed deserialize without error,
        /// and the field then stays null. VersionAdded 4 marks it as newer than the fields tagged 2
        /// and 3 further down.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        string _SQLCode;
        /// <summary>
        /// 选择的生成 Data 的 SQL 文
        /// </summary>
        public string SQLCode
        {
            get
            {
                return this._SQLCode;
            }
            set
            {
                // The guard uses value inequality for strings, so assigning an equal string
                // records nothing. Null is a valid value on both sides: going from null to ""
                // counts as a change and is recorded.
                if (this._SQLCode != value)
                {
                    // The undo entry is built from the value before the change. The -1 and the
                    // resource text are passed to UnitUndo as they are. Every setter in this class
                    // passes the same two UndoKind values and -1.
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._SQLCode, -1, Resources.Element_SQLCode);
                    // SetValue points back at the matching private callback, which writes the
                    // field without going through this setter and so without building another
                    // undo.
                    undo.SetValue = new SetValue(this.set_SQLCode);

                    // The event args are created before the assignment so they capture the old
                    // value. Building them after the assignment would report the new text as both
                    // old and new.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", this._SQLCode, value);
                    this._SQLCode = value;

                    // Handlers run after the field already holds the new value, so reading SQLCode
                    // inside a handler returns the new text.
                    this.OnPropertyReplaced(e);

                    // The undo is handed over last, after OnPropertyReplaced has run for the
                    // stored value.
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Undo/redo callback for SQLCode. A null argument is accepted, so undo can clear the field
        /// to null; any other non-string argument returns null and changes nothing. An equal string
        /// still returns the current value but raises no event.
        /// </summary>
        private object set_SQLCode(object o)
        {
            if (o == null || o is string)
            {
                string sR = this._SQLCode;
                // The cast cannot throw here because the test above admits only null or a string.
                if (this._SQLCode != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", this._SQLCode, o);
                    this._SQLCode = (string)o;

                    this.OnPropertyReplaced(e);
                }
                // sR was read before any write, so this is the previous text. When the previous
                // text was null, the result is null even after a real change. For example, with
                // _SQLCode null and o "abc", the field becomes "abc" and null is returned, the
                // same result a rejected argument gives.
                return sR;
            }
            return null;
        }


        /// <summary>
        /// Unlike _SQLCode, this field carries no OptionalField mark, so the formatter's
        /// version-tolerance rules treat it as required in any stream being deserialized.
        /// </summary>
        Size _OriginSize;
        /// <summary>
        /// 原始尺寸
        /// </summary>
        public Size OriginSize
        {
            get
            {
                return this._OriginSize;
            }
            set
            {
                // Equality here is whatever the Size type's != operator defines. An equal value
                // records no undo and raises no event.
                if (this._OriginSize != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._OriginSize, -1, Resources.AutoTextDataLayer_OriginSize);
                    undo.SetValue = new SetValue(this.set_OriginSize);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", this._OriginSize, value);
                    this._OriginSize = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Undo/redo callback for OriginSize. `value is Size` matches only a boxed Size, so null or
        /// any other type returns null and leaves the field alone. A matching value returns the
        /// previous size even when it equals the current one; in that case nothing changes and no
        /// event is raised.
        /// </summary>
        private object set_OriginSize(object value)
        {
            if (value is Size)
            {
                Size sR = this._OriginSize;
                if (this._OriginSize != (Size)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", this._OriginSize, value);
                    this._OriginSize = (Size)value;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }


        Alignment _TextAlignment;
        /// <summary>
        /// 对其方式
        /// </summary>
        public Alignment TextAlignment
        {
            get
            {
                return this._TextAlignment;
            }
            set
            {
                if (this._TextAlignment != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._TextAlignment, -1, Resources.AutoTextDataLayer_TextAlignment);
                    undo.SetValue = new SetValue(this.set_TextAlignment);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", this._TextAlignment, value);
                    this._TextAlignment = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        private object set_TextAlignment(object value)
        {
            if (value is Alignment)
            {
                // The previous alignment is read before the comparison so it can be returned
                // whether or not the value changes.
                Alignment sR = this._TextAlignment;
                if (this._TextAlignment != (Alignment)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", this._TextAlignment, value);
                    this._TextAlignment = (Alignment)value;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }


        /// <summary>
        /// Tagged version 2. Streams older than that deserialize with this field at false, so
        /// IsLocked reads false for a layer loaded from them.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        bool _IsLocked;
        /// <summary>
        /// 锁定
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return this._IsLocked;
            }
            set
            {
                // Bool properties compare by value, so setting the current state again does
                // nothing for both undo and events.
                if (this._IsLocked != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._IsLocked, -1, Resources.AutoTextDataLayer_IsLocked);
                    undo.SetValue = new SetValue(this.set_IsLocked);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", this._IsLocked, value);
                    this._IsLocked = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Only a boxed bool is accepted. A null, or a string such as "true", returns null and does
        /// not change the field. An accepted argument returns the previous flag as a boxed bool,
        /// which is never null, so a caller cannot tell an equal argument from a change by the
        /// result.
        /// </summary>
        private object set_IsLocked(object value)
        {
            if (value is bool)
            {
                bool sR = this._IsLocked;
                if (this._IsLocked != (bool)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", this._IsLocked, value);
                    this._IsLocked = (bool)value;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        /// <summary>
        /// This field has no NonSerialized mark, so the selection flag is written to and read from
        /// the stream along with the other settings.
        /// </summary>
        bool _IsSelected;
        /// <summary>
        /// 是否被选择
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
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._IsSelected, -1, Resources.AutoTextDataLayer_IsSelected);
                    undo.SetValue = new SetValue(this.set_IsSelected);
                    // IsSelected is the only property in this class whose undo entry sets
                    // Accessary to true. Every other setter leaves Accessary untouched.
                    undo.Accessary = true;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", this._IsSelected, value);
                    this._IsSelected = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Mirrors set_IsLocked for the selection flag. Applying a change through this callback
        /// raises OnPropertyReplaced with the name "IsSelected", the same name the setter uses, so
        /// handlers cannot tell the two paths apart from the event.
        /// </summary>
        private object set_IsSelected(object value)
        {
            if (value is bool)
            {
                bool sR = this._IsSelected;
                if (this._IsSelected != (bool)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", this._IsSelected, value);
                    this._IsSelected = (bool)value;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        bool _IsBackground;
        /// <summary>
        /// 背景绘制
        /// </summary>
        public bool IsBackground
        {
            get
            {
                return this._IsBackground;
            }
            set
            {
                if (this._IsBackground != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._IsBackground, -1, Resources.AutoTextDataLayer_IsBackground);
                    undo.SetValue = new SetValue(this.set_IsBackground);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", this._IsBackground, value);
                    this._IsBackground = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same contract as set_IsLocked. The previous flag comes back for any boxed bool, and
        /// everything else gives null.
        /// </summary>
        private object set_IsBackground(object o)
        {
            if (o is bool)
            {
                bool sR = this._IsBackground;
                if (this._IsBackground != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", this._IsBackground, o);
                    this._IsBackground = (bool)o;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        bool _FrameIsBackground;
        /// <summary>
        /// 边框背景绘制
        /// </summary>
        public bool FrameIsBackground
        {
            get
            {
                return this._FrameIsBackground;
            }
            set
            {
                if (this._FrameIsBackground != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._FrameIsBackground, -1, Resources.TextDataLayer_FrameIsBackground);
                    undo.SetValue = new SetValue(this.set_FrameIsBackground);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FrameIsBackground", this._FrameIsBackground, value);
                    this._FrameIsBackground = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        private object set_FrameIsBackground(object o)
        {
            if (o is bool)
            {
                bool sR = this._FrameIsBackground;
                if (this._FrameIsBackground != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FrameIsBackground", this._FrameIsBackground, o);
                    this._FrameIsBackground = (bool)o;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        bool _DirectionVertical;
        /// <summary>
        /// 书写方式为垂直方向书写, 即为竖排文本
        /// </summary>
        public bool DirectionVertical
        {
            get
            {
                return this._DirectionVertical;
            }
            set
            {
                if (this._DirectionVertical != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._DirectionVertical, -1, Resources.AutoTextDataLayer_DirectionVertical);
                    undo.SetValue = new SetValue(this.set_DirectionVertical);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DirectionVertical", this._DirectionVertical, value);
                    this._DirectionVertical = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Accepts only a boxed bool. For example, when _DirectionVertical is false,
        /// set_DirectionVertical(true) stores true, raises one event with old false and new true,
        /// and returns false. Calling it again with true raises nothing and returns true.
        /// </summary>
        private object set_DirectionVertical(object o)
        {
            if (o is bool)
            {
                bool sR = this._DirectionVertical;
                if (this._DirectionVertical != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DirectionVertical", this._DirectionVertical, o);
                    this._DirectionVertical = (bool)o;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        Color _FontColor;
        /// <summary>
        /// 文本颜色
        /// </summary>
        public Color FontColor
        {
            get
            {
                return this._FontColor;
            }
            set
            {
                if (this._FontColor != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._FontColor, -1, Resources.AutoTextDataLayer_FontColor);
                    undo.SetValue = new SetValue(this.set_FontColor);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", this._FontColor, value);
                    this._FontColor = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// The event receives the original argument object as its new value, not a fresh box made
        /// from the stored field.
        /// </summary>
        private object set_FontColor(object value)
        {
            if (value is Color)
            {
                Color sR = this._FontColor;
                if (this._FontColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", this._FontColor, value);
                    this._FontColor = (Color)value;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        /// <summary>
        /// The field name is part of the serialized form, so renaming it would leave existing
        /// streams unable to fill it.
        /// </summary>
        bool _AutoAdjectFontSize;
        /// <summary>
        /// 自动调整字体大小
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
                    // Properties.Resources here is the same Resources class the other setters
                    // reach through the using directive; only the label key differs.
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._AutoAdjectFontSize, -1, Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize);
                    undo.SetValue = new SetValue(this.set_AutoAdjectFontSize);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", this._AutoAdjectFontSize, value);
                    this._AutoAdjectFontSize = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        private object set_AutoAdjectFontSize(object o)
        {
            if (o is bool)
            {
                bool sR = this._AutoAdjectFontSize;
                if (this._AutoAdjectFontSize != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", this._AutoAdjectFontSize, o);
                    this._AutoAdjectFontSize = (bool)o;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        /// <summary>
        /// Font's != compares family name, size and style. Assigning a different Font instance
        /// with identical settings records nothing and raises no event.
        /// </summary>
        Font _Font;
        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get
            {
                return this._Font;
            }
            set
            {
                if (this._Font != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._Font, -1, Resources.AutoTextDataLayer_Font);
                    undo.SetValue = new SetValue(this.set_Font);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", this._Font, value);
                    this._Font = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Undo/redo callback for Font. A null argument is accepted, so undo can restore a null
        /// font.
        /// </summary>
        private object set_Font(object value)
        {
            if (value == null || value is Font)
            {
                // sR keeps the font being replaced. Every accepted argument returns it, so a null
                // result means either that the argument was rejected or that the layer had no font
                // before.
                Font sR = this._Font;
                if (this._Font != (Font)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", this._Font, value);
                    this._Font = (Font)value;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        Color _FillColor;
        /// <summary>
        /// 背景颜色
        /// </summary>
        public Color FillColor
        {
            get
            {
                return this._FillColor;
            }
            set
            {
                if (this._FillColor != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._FillColor, -1, Resources.AutoTextDataLayer_SetFillColor);
                    undo.SetValue = new SetValue(this.set_FillColor);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", this._FillColor, value);
                    this._FillColor = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Like set_FontColor, this rejects any non-Color argument, including null, by returning
        /// null.
        /// </summary>
        private object set_FillColor(object value)
        {
            if (value is Color)
            {
                Color sR = this._FillColor;
                if (this._FillColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", this._FillColor, value);
                    this._FillColor = (Color)value;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        /// <summary>
        /// Assigning null through the property is recorded normally.
        /// </summary>
        string _RuleString;
        /// <summary>
        /// 快速设置渲染变量
        /// </summary>
        public string RuleString
        {
            get
            {
                return this._RuleString;
            }
            set
            {
                if (this._RuleString != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._RuleString, -1, Resources.AutoTextDataLayer_SetRuleString);
                    undo.SetValue = new SetValue(this.set_RuleString);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("RuleString", this._RuleString, value);
                    this._RuleString = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Undo/redo callback for RuleString. An equal argument returns null with no change.
        /// Unlike the SQLCode callback, an equal value returns null, not the current value.
        /// </summary>
        private object set_RuleString(object o)
        {
            string str = o as string;
            // `as` turns any non-string into null, so this test accepts only a real null or a real
            // string. For example, o = 5 gives str null while o is not null, so the condition
            // fails and null is returned. o = null with _RuleString "a" passes and clears the
            // field.
            if ((o == null || str != null) && this._RuleString != str)
            {
                string sR = this._RuleString;
                // The event's new value is str rather than o. For every accepted argument the two
                // are the same reference.
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("RuleString", this._RuleString, str);
                this._RuleString = str;

                this.OnPropertyReplaced(e);

                return sR;
            }
            return null;
        }


        string _BaseString;
        /// <summary>
        /// 快速设置基字符串
        /// </summary>
        public string BaseString
        {
            get
            {
                return this._BaseString;
            }
            set
            {
                if (this._BaseString != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._BaseString, -1, Resources.AutoTextDataLayer_SetBaseString);
                    undo.SetValue = new SetValue(this.set_BaseString);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BaseString", this._BaseString, value);
                    this._BaseString = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Undo/redo callback for BaseString. It follows the same rules as RuleString: an
        /// equal argument returns null and leaves the field unchanged.
        /// </summary>
        private object set_BaseString(object o)
        {
            string str = o as string;
            // For example, with _BaseString "ab", o "ab" fails the inequality test and returns
            // null. o "cd" stores "cd", raises BaseString with old "ab" and new "cd", and returns
            // "ab".
            if ((o == null || str != null) && this._BaseString != str)
            {
                string sR = this._BaseString;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BaseString", this._BaseString, str);
                this._BaseString = str;

                this.OnPropertyReplaced(e);

                return sR;
            }
            return null;
        }
        #endregion

        #region 封闭框架

        /// <summary>
        /// 线定义
        /// </summary>
        DataLayerCollection<Line> _SideFrames = new DataLayerCollection<Line>(4);

        /// <summary>
        /// 自动文本实现数据层
        /// </summary>
        public AutoTextDataLayer()
        {
            // Name is set from a resource and ID to a fixed key. Both are base members, and
            // nothing else in this class reads them.
            this.Name = Resources.AutoTextDataLayer;
            this.ID = "AutoText";
            // Passes the side-frame collection to the base AddChildUndo. The formatter does not
            // run this constructor, which is why OnDeserialized repeats the call.
            base.AddChildUndo(this.SideFrames);
        }

        #region 序列化

        /// <summary>
        /// Runs after every field, including _SideFrames, has been restored. Because the
        /// constructor is skipped during deserialization, a loaded layer would otherwise never pass
        /// its side frames to AddChildUndo.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            base.AddChildUndo(this.SideFrames);
        }

        /// <summary>
        /// Runs before any field is read from the stream. Values set here survive only when the
        /// stream lacks the field. This is how ScalingFactor and Presentation get defaults when
        /// loading data older than version 3.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext context)
        {
            // A default scale of 1 by 1 applies to old streams only. A layer made with the
            // constructor does not pass through here and starts from Size's default instead.
            this._ScalingFactor = new Size(1, 1);

            this._Presentation = "Paragraph";
        }

        #endregion

        #region 矩形框架的计算方式

        /// <summary>
        /// 锚定点
        /// </summary>
        Point _AnchorPoint;
        /// <summary>
        /// 锚定点
        /// </summary>
        public Point AnchorPoint
        {
            get
            {
                return this._AnchorPoint;
            }
            set
            {
                if (this._AnchorPoint != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._AnchorPoint, -1, Resources.AutoTextDataLayer_SetAnchor);
                    undo.SetValue = new SetValue(this.set_AnchorPoint);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", this._AnchorPoint, value);
                    this._AnchorPoint = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Undo/redo callback for AnchorPoint. Unlike the Size and bool callbacks, it returns the
        /// previous point only when the value really changes; an equal point and a non-Point
        /// argument both return null.
        /// </summary>
        private object set_AnchorPoint(object o)
        {
            if (o is Point)
            {
                Point pt = (Point)o;
                if (this._AnchorPoint != pt)
                {
                    Point sR = this._AnchorPoint;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", this._AnchorPoint, pt);
                    this._AnchorPoint = pt;

                    this.OnPropertyReplaced(e);

                    return sR;
                }
            }
            return null;
        }


        /// <summary>
        /// Stored as given; nothing in this class derives other values from it.
        /// </summary>
        Vector _Side0;
        /// <summary>
        /// 第一条边向量
        /// </summary>
        public Vector Side0
        {
            get
            {
                return this._Side0;
            }
            set
            {
                if (this._Side0 != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._Side0, -1, Resources.AutoTextDataLayer_SetSide0);
                    undo.SetValue = new SetValue(this.set_Side0);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", this._Side0, value);
                    this._Side0 = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same contract as set_AnchorPoint: the previous vector is returned only on a real change.
        /// For example, with _Side0 equal to v, set_Side0(v) returns null and raises no event.
        /// set_Side0(w), with w different, stores w, raises Side0 with old v and new w, and returns
        /// v.
        /// </summary>
        private object set_Side0(object o)
        {
            if (o is Vector)
            {
                Vector new_v = (Vector)o;
                if (this._Side0 != new_v)
                {
                    Vector sR = this._Side0;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", this._Side0, new_v);
                    this._Side0 = new_v;

                    this.OnPropertyReplaced(e);

                    return sR;
                }
            }

            return null;
        }


        Vector _Side1;
        /// <summary>
        /// 第二条边向量
        /// </summary>
        public Vector Side1
        {
            get
            {
                return this._Side1;
            }
            set
            {
                if (this._Side1 != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._Side1, -1, Resources.AutoTextDataLayer_SetSide1);
                    undo.SetValue = new SetValue(this.set_Side1);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", this._Side1, value);
                    this._Side1 = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same contract as set_Side0, applied to the second vector.
        /// </summary>
        private object set_Side1(object o)
        {
            if (o is Vector)
            {
                Vector new_v = (Vector)o;
                if (this._Side1 != new_v)
                {
                    Vector sR = this._Side1;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", this._Side1, new_v);
                    this._Side1 = new_v;

                    this.OnPropertyReplaced(e);

                    return sR;
                }
            }
            return null;
        }


        /// <summary>
        /// 四个边框架
        /// </summary>
        public DataLayerCollection<Line> SideFrames
        {
            // There is no setter, so the collection created at field initialization stays the same
            // instance for the layer's lifetime. Only deserialization supplies a different one.
            get
            {
                return this._SideFrames;
            }
        }

        #endregion

        #region 关系数据库设定

        /// <summary>
        /// Has no OptionalField mark, unlike _DataFormat and the other data settings further down.
        /// </summary>
        string _DataSourceName;
        /// <summary>
        /// 数据源名称
        /// </summary>
        public string DataSourceName
        {
            get
            {
                return this._DataSourceName;
            }
            set
            {
                if (this._DataSourceName != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._DataSourceName, -1, Resources.ElementDataLayer_SetDataSourceName);
                    undo.SetValue = new SetValue(this.set_DataSourceName);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", this._DataSourceName, value);
                    this._DataSourceName = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Undo/redo callback with no type test: any argument is read through `as string`, so a
        /// non-string value such as 5 clears the field to null when the field was set. The previous
        /// name is returned only when the field actually changes.
        /// </summary>
        object set_DataSourceName(object o)
        {
            string str = o as string;
            if (this._DataSourceName != str)
            {
                string sR = this._DataSourceName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", this._DataSourceName, str);
                this._DataSourceName = str;

                this.OnPropertyReplaced(e);

                return sR;
            }
            return null;
        }

        string _BindingName;
        /// <summary>
        /// 绑定名称
        /// </summary>
        public string BindingName
        {
            get
            {
                return this._BindingName;
            }
            set
            {
                if (this._BindingName != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._BindingName, -1, Resources.ElementDataLayer_SetBindingName);
                    undo.SetValue = new SetValue(this.set_BindingName);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", this._BindingName, value);
                    this._BindingName = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same handling as set_DataSourceName. For example, with _BindingName null,
        /// set_BindingName(7) gives str null, the inequality fails, and null is returned with no
        /// event.
        /// </summary>
        object set_BindingName(object o)
        {
            string str = o as string;
            if (this._BindingName != str)
            {
                string sR = this._BindingName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", this._BindingName, str);
                this._BindingName = str;

                this.OnPropertyReplaced(e);

                return sR;
            }
            return null;
        }

        bool _FillDataValid;
        /// <summary>
        /// 填空的数据必须完全合法
        /// </summary>
        public bool FillDataValid
        {
            get
            {
                return this._FillDataValid;
            }
            set
            {
                if (this._FillDataValid != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._FillDataValid, -1, Resources.ElementDataLayer_FillDataValid);
                    undo.SetValue = new SetValue(this.set_FillDataValid);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", this._FillDataValid, value);
                    this._FillDataValid = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same contract as set_IsLocked: a boxed bool is required, and the previous flag is
        /// returned even for an equal argument.
        /// </summary>
        object set_FillDataValid(object o)
        {
            if (o is bool)
            {
                bool sR = this._FillDataValid;
                if (this._FillDataValid != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", this._FillDataValid, o);
                    this._FillDataValid = (bool)o;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }
        #endregion

        #region 关系数据库设定

        /// <summary>
        /// 显示格式 即带有特殊格式的字符串
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _DataFormat;
        /// <summary>
        /// 显示格式 即带有特殊格式的字符串
        /// </summary>
        public string DataFormat
        {
            get
            {
                return this._DataFormat;
            }
            set
            {
                if (this._DataFormat != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._DataFormat, -1, Resources.DataElementDataLayer_DataFormat);
                    undo.SetValue = new SetValue(this.set_DataFormat);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", this._DataFormat, value);
                    this._DataFormat = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        private object set_DataFormat(object o)
        {
            // Null is accepted alongside strings so a format that was never set can be put back.
            if (o == null || o is string)
            {
                string sR = this._DataFormat;
                if (this._DataFormat != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", this._DataFormat, o);
                    this._DataFormat = (string)o;

                    this.OnPropertyReplaced(e);
                }
                // The previous format is returned for equal arguments too, with no event raised.
                return sR;
            }
            // This is reached only for non-string arguments.
            return null;
        }

        /// <summary>
        /// 数据源类型
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _DataSourceType;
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
                if (this._DataSourceType != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._DataSourceType, -1, Resources.DataElementDataLayer_DataSourceType);
                    undo.SetValue = new SetValue(this.set_DataSourceType);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", this._DataSourceType, value);
                    this._DataSourceType = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same rules as set_DataFormat. A null argument clears the type, and a non-string returns
        /// null without touching it.
        /// </summary>
        private object set_DataSourceType(object o)
        {
            if (o == null || o is string)
            {
                string sR = this._DataSourceType;
                if (this._DataSourceType != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", this._DataSourceType, o);
                    this._DataSourceType = (string)o;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        /// <summary>
        /// 连接字符串
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _ConnectionString;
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
                if (this._ConnectionString != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._ConnectionString, -1, Resources.DataElementDataLayer_ConnectionString);
                    undo.SetValue = new SetValue(this.set_ConnectionString);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", this._ConnectionString, value);
                    this._ConnectionString = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same rules as set_DataFormat, applied to the connection string.
        /// </summary>
        private object set_ConnectionString(object o)
        {
            if (o == null || o is string)
            {
                string sR = this._ConnectionString;
                if (this._ConnectionString != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", this._ConnectionString, o);
                    this._ConnectionString = (string)o;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        /// <summary>
        /// 表名
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _TableName;
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get
            {
                return this._TableName;
            }
            set
            {
                if (this._TableName != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._TableName, -1, Resources.DataSource_TableName);
                    undo.SetValue = new SetValue(this.set_TableName);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", this._TableName, value);
                    this._TableName = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same rules as set_DataFormat. The previous table name comes back even when the argument
        /// equals it.
        /// </summary>
        private object set_TableName(object o)
        {
            if (o == null || o is string)
            {
                string sR = this._TableName;
                if (this._TableName != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", this._TableName, o);
                    this._TableName = (string)o;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        /// <summary>
        /// 捕捉精度
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        double _Precision;
        /// <summary>
        /// 捕捉精度
        /// </summary>
        public double Precision
        {
            get
            {
                return this._Precision;
            }
            set
            {
                // double inequality is used here, and NaN never equals itself. Assigning
                // double.NaN when the field is already NaN therefore records an undo and raises an
                // event each time.
                if (this._Precision != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._Precision, -1, Resources.Element_Precision);
                    undo.SetValue = new SetValue(this.set_Precision);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", this._Precision, value);
                    this._Precision = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        private object set_Precision(object o)
        {
            // `o is double` needs a boxed double. A boxed int such as 2 fails the test and returns
            // null, even though 2 would fit a double.
            if (o is double)
            {
                double sR = this._Precision;
                if (this._Precision != (double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", this._Precision, o);
                    this._Precision = (double)o;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        /// <summary>
        /// 角度捕捉精度
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        double _PrecisionOfAngle;
        /// <summary>
        /// 角度捕捉精度
        /// </summary>
        public double PrecisionOfAngle
        {
            get
            {
                return this._PrecisionOfAngle;
            }
            set
            {
                if (this._PrecisionOfAngle != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._PrecisionOfAngle, -1, Resources.Element_PrecisionOfAngle);
                    undo.SetValue = new SetValue(this.set_PrecisionOfAngle);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", this._PrecisionOfAngle, value);
                    this._PrecisionOfAngle = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same contract as set_Precision, including the NaN behaviour of the inequality test.
        /// </summary>
        private object set_PrecisionOfAngle(object o)
        {
            if (o is double)
            {
                double sR = this._PrecisionOfAngle;
                if (this._PrecisionOfAngle != (double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", this._PrecisionOfAngle, o);
                    this._PrecisionOfAngle = (double)o;

                    this.OnPropertyReplaced(e);
                }

                return sR;
            }
            return null;
        }

        /// <summary>
        /// 缩放系数
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        Size _ScalingFactor;
        /// <summary>
        /// 缩放系数
        /// </summary>
        public Size ScalingFactor
        {
            get
            {
                return this._ScalingFactor;
            }
            set
            {
                if (this._ScalingFactor != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._ScalingFactor, -1, Resources.Element_ScalingFactor);
                    undo.SetValue = new SetValue(this.set_ScalingFactor);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ScalingFactor", this._ScalingFactor, value);
                    this._ScalingFactor = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Returns the previous factor for any boxed Size, including one equal to the current
        /// factor.
        /// </summary>
        private object set_ScalingFactor(object o)
        {
            if (o is Size)
            {
                Size sR = this._ScalingFactor;
                if (this._ScalingFactor != (Size)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ScalingFactor", this._ScalingFactor, o);
                    this._ScalingFactor = (Size)o;

                    this.OnPropertyReplaced(e);
                }

                return sR;
            }
            return null;
        }

        /// <summary>
        /// 文本线化表现方式
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        string _Presentation;
        /// <summary>
        /// 文本线化表现方式
        /// </summary>
        public string Presentation
        {
            get
            {
                return this._Presentation;
            }
            set
            {
                // Null is an allowed value. A layer loaded from a stream older than version 3
                // starts at "Paragraph" from OnDeserializing, so setting null afterwards is a real
                // change and is recorded.
                if (this._Presentation != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._Presentation, -1, Resources.Element_Presentation);
                    undo.SetValue = new SetValue(this.set_Presentation);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Presentation", this._Presentation, value);
                    this._Presentation = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Accepts null or a string and returns the previous presentation even when it is
        /// unchanged, like set_DataFormat.
        /// </summary>
        private object set_Presentation(object o)
        {
            if (o == null || o is string)
            {
                string sR = this._Presentation;
                if (this._Presentation != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Presentation", this._Presentation, o);
                    this._Presentation = (string)o;

                    this.OnPropertyReplaced(e);
                }
                return sR;
            }
            return null;
        }

        /// <summary>
        /// 词间距
        /// </summary>
        double _WordSpacing = 0;
        /// <summary>
        /// 词间距
        /// </summary>
        public double WordSpacing
        {
            get
            {
                return this._WordSpacing;
            }
            set
            {
                // The field starts at 0 for a constructed layer. Since it has no OptionalField
                // mark, it is read from every stream.
                if (this._WordSpacing != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.SetPropertyValue, UndoKind.SetPropertyValue, this._WordSpacing, -1, Resources.DataLayer_SetWordSpacing);
                    undo.SetValue = new SetValue(this.set_WordSpacing);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("WordSpacing", this._WordSpacing, value);
                    this._WordSpacing = value;

                    this.OnPropertyReplaced(e);

                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Undo/redo callback for WordSpacing. Like set_AnchorPoint, it returns the previous
        /// spacing only on a real change, so an equal value and a non-double both give null.
        /// </summary>
        private object set_WordSpacing(object o)
        {
            if (o is double)
            {
                double v = (double)o;
                // For example, with spacing 0, set_WordSpacing(1.5) stores 1.5, raises WordSpacing
                // with old 0 and new 1.5, and returns a boxed 0. A second call with 1.5 returns
                // null.
                if (this._WordSpacing != v)
                {
                    double sR = this._WordSpacing;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("WordSpacing", this._WordSpacing, v);
                    this._WordSpacing = v;

                    this.OnPropertyReplaced(e);

                    return sR;
                }
            }
            return null;
        }

        #endregion

        #endregion
    }
}
