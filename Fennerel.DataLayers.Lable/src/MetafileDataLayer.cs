/*
 * Holds the state of a layer made of metafile bytes plus text, font, placement and data-binding
 * settings. Every property except StartPath and ImageFilter sends its changes through one undo
 * pattern. Each such public setter acts only when the new value differs: it builds a UnitUndo that
 * holds the previous value and a matching private set_ method, prepares a PropertyReplaceEventArgs
 * with the old and new values, stores the value, raises OnPropertyReplaced and then
 * OnBringUnitUndo. The private methods take a boxed object, check its type, apply it with the same
 * change event but with no new undo entry, and return the replaced value or null. The class is
 * binary-serializable, and fields marked OptionalField may be missing from the serialized data.
 */
#region using
using System;
using System.Drawing;
using System.Windows.Forms;
using Fennerel;
using Fennerel.Undo;
using Fennerel.DataLayers.Lable.Properties;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
#endregion

/// <summary>
/// DataLayer
/// </summary>
namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// MetafileDataLayer
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public sealed class MetafileDataLayer : DataLayer
    {
        #region 数据库

        /// <summary>
        /// OptionalField with VersionAdded = 4 lets binary deserialization accept data that has no
        /// _SQLCode entry, and the field then stays null. The OptionalField markers further down,
        /// with versions 2 and 3, work the same way for their own fields.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private string _SQLCode;

        /// <summary>
        /// 得到或设置SQL代码
        /// </summary>
        public string SQLCode
        {
            get { return _SQLCode; }

            set
            {
                // String != compares contents, so assigning an equal string, or null over null,
                // raises no event and records no undo entry.
                if (_SQLCode != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _SQLCode, -1, Resources.Element_SQLCode);
                    // The entry is created while _SQLCode still holds the previous value, so that
                    // is the value it stores. SetValue attaches set_SQLCode, which applies a boxed
                    // value without raising OnBringUnitUndo again.
                    unitUndo.SetValue = set_SQLCode;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);

                    // The event arguments are built before this assignment so they carry the old
                    // value. The field is written before OnPropertyReplaced, so handlers that read
                    // SQLCode already see the new text.
                    _SQLCode = value;
                    OnPropertyReplaced(e);
                    // The undo entry is raised last, after both the field and the change event are
                    // done. Listeners therefore never receive the entry while the old value is
                    // still stored.
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_SQLCode(object o)
        {
            // Anything that is neither a string nor null is ignored and yields null, so an
            // undo entry can restore a null SQLCode.
            if (o == null || o is string)
            {
                string old = _SQLCode;

                // Here o is either null or a string, so the as cast yields exactly the value to
                // compare and store.
                string setValue = o as string;
                if (_SQLCode != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
                    _SQLCode = setValue;
                    OnPropertyReplaced(e);
                }

                // Example: with _SQLCode "a", passing "b" stores "b", raises the event and returns
                // "a". Passing "a" again raises nothing but still returns "a". Passing a boxed
                // number leaves the field alone and returns null.
                return old;
            }

            return null;
        }

        #endregion

        #region 保存 IsLocked IsSelected IsBackground

        /// <summary>
        /// 起始目录
        /// </summary>
        private string _StartPath;
        /// <summary>
        /// 获取或设置起始目录
        /// </summary>
        public string StartPath
        {
            get
            {
                return this._StartPath;
            }
            set
            {
                // StartPath only stores the value. There is no PropertyReplaceEventArgs, no
                // OnPropertyReplaced call and no undo entry, so change listeners never hear of it
                // and it cannot be stepped back. Its field also has no OptionalField marker.
                if (this._StartPath != value)
                {
                    this._StartPath = value;
                }
            }
        }

        private string _ImageFilter;
        /// <summary>
        /// 获取或设置字符串过滤表达式
        /// </summary>
        public string ImageFilter
        {
            get
            {
                return _ImageFilter;
            }

            set
            {
                // As with StartPath, ImageFilter is stored silently, with no change event and no
                // undo entry.
                if (_ImageFilter != value)
                {
                    _ImageFilter = value;
                }
            }
        }


        /// <summary>
        /// 等比例缩放
        /// </summary>
        private bool _ProportionalZoom;
        /// <summary>
        /// 获取或设置是否等比例缩放
        /// </summary>
        public bool ProportionalZoom
        {
            get
            {
                return this._ProportionalZoom;
            }
            set
            {
                if (this._ProportionalZoom != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, this._ProportionalZoom, -1, Resources.PictureDataLayer_ProportionalZoom);
                    // This line wraps the method in an explicit SetValue delegate, while SQLCode
                    // assigns the method group directly. Both forms attach a delegate to the same
                    // kind of private method.
                    unitUndo.SetValue = new SetValue(this.set_ProportionalZoom);

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ProportionalZoom", this._ProportionalZoom, value);

                    this._ProportionalZoom = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Only a boxed bool passes the test. Null or any other type returns null and changes
        /// nothing. A bool equal to the current flag still returns that flag, so a valid argument
        /// always gets the prior state back.
        /// </summary>
        private object set_ProportionalZoom(object o)
        {
            if (o is bool)
            {
                bool old = this._ProportionalZoom;

                bool setValue = (bool)o;
                if (this._ProportionalZoom != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ProportionalZoom", this._ProportionalZoom, o);
                    // (bool)o equals setValue here. The event carries o itself as its new value.
                    this._ProportionalZoom = (bool)o;
                    this.OnPropertyReplaced(e);
                }

                return old;
            }

            return null;
        }

        /// <summary>
        /// 原始大小
        /// </summary>
        private Size _OriginSize;
        /// <summary>
        /// 获取或者设置原始大小
        /// </summary>
        public Size OriginSize
        {
            get
            {
                return this._OriginSize;
            }
            set
            {
                // Size equality compares Width and Height, so assigning new Size(10, 20) over a
                // stored 10 by 20 size records nothing.
                if (this._OriginSize != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, this._OriginSize, -1, Resources.PictureDataLayer_OriginSize);
                    unitUndo.SetValue = new SetValue(this.set_OriginSize);

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", this._OriginSize, value);

                    this._OriginSize = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// The is test matches only a boxed Size. A boxed Point or SizeF is rejected and returns
        /// null, even if its two numbers are the same.
        /// </summary>
        private object set_OriginSize(object value)
        {
            if (value is Size)
            {
                Size old = this._OriginSize;

                Size setValue = (Size)value;
                // A Size equal to the stored one returns the stored size without raising the
                // event.
                if (this._OriginSize != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", this._OriginSize, value);
                    this._OriginSize = (Size)value;
                    this.OnPropertyReplaced(e);
                }

                return old;
            }
            return null;
        }

        /// <summary>
        /// 文本对齐方式
        /// </summary>
        private Alignment _TextAlignment;
        /// <summary>
        /// 获取或者设置文本对齐方式
        /// </summary>
        public Alignment TextAlignment
        {
            get
            {
                return this._TextAlignment;
            }
            set
            {
                // The comparison uses Alignment's own != operator. Only a differing value creates
                // an undo entry.
                if (this._TextAlignment != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, this._TextAlignment, -1, Resources.PictureDataLayer_TextAlignment);
                    unitUndo.SetValue = new SetValue(this.set_TextAlignment);

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", this._TextAlignment, value);

                    this._TextAlignment = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// A boxed value whose runtime type is not Alignment fails the test and returns null,
        /// leaving _TextAlignment unchanged.
        /// </summary>
        private object set_TextAlignment(object value)
        {
            if (value is Alignment)
            {
                Alignment old = this._TextAlignment;

                Alignment setValue = (Alignment)value;
                if (this._TextAlignment != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", this._TextAlignment, value);
                    this._TextAlignment = (Alignment)value;
                    this.OnPropertyReplaced(e);
                }

                return old;
            }
            return null;
        }


        /// <summary>
        /// 锁定状态
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private bool _IsLocked;
        /// <summary>
        /// 获取或设置锁定状态
        /// </summary>
        public bool IsLocked
        {
            get { return _IsLocked; }

            set
            {
                // The lock flag follows the same undo path as the other flags. Its field carries
                // OptionalField version 2, so it reads back as false when absent from the
                // serialized data.
                if (_IsLocked != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _IsLocked, -1, Resources.PictureDataLayer_IsLocked);
                    unitUndo.SetValue = set_IsLocked;
                    
                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);

                    _IsLocked = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Example: with _IsLocked false, passing true stores true, raises the event with old false
        /// and new true, and returns false. Passing null returns null and leaves the lock as it
        /// was.
        /// </summary>
        private object set_IsLocked(object value)
        {
            if(value is bool)
            {
                bool old = _IsLocked;

                bool setValue = (bool)value;
                if (_IsLocked != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = (bool)value;
                    OnPropertyReplaced(e);
                }

                return old;
            }
            return null;
        }

        /// <summary>
        /// 是否选择
        /// </summary>
        private bool _IsSelected;
        /// <summary>
        /// 获取或设置是否选择
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }

            set
            {
                if (_IsSelected != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _IsSelected, -1, Resources.PictureDataLayer_IsSelected);
                    unitUndo.SetValue = set_IsSelected;
                    // IsSelected is the only property in this class whose undo entry sets
                    // Accessary to true. Every other setter here leaves that member at whatever
                    // UnitUndo starts with.
                    unitUndo.Accessary = true;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);

                    _IsSelected = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Applying a selection through this method creates no UnitUndo at all, so Accessary plays
        /// no part here. Only the change event is raised.
        /// </summary>
        private object set_IsSelected(object value)
        {
            if (value is bool)
            {
                bool old = _IsSelected;

                bool setValue = (bool)value;
                if (_IsSelected != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = (bool)value;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// 是背景
        /// </summary>
        private bool _IsBackground;
        /// <summary>
        /// 获取或设置是背景
        /// </summary>
        public bool IsBackground
        {
            get
            {
                return this._IsBackground;
            }
            set
            {
                // Same sequence as IsLocked: old value captured in the entry and event, field
                // written, event raised, entry raised.
                if (this._IsBackground != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, this._IsBackground, -1, Resources.PictureDataLayer_IsBackground);
                    unitUndo.SetValue = new SetValue(this.set_IsBackground);

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", this._IsBackground, value);

                    this._IsBackground = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// A non-bool argument returns null. A bool equal to the current flag returns that flag
        /// without raising the event.
        /// </summary>
        private object set_IsBackground(object o)
        {
            if (o is bool)
            {
                bool old = this._IsBackground;

                bool setValue = (bool)o;
                if (this._IsBackground != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", this._IsBackground, o);
                    this._IsBackground = (bool)o;
                    this.OnPropertyReplaced(e);
                }

                return old;
            }

            return null;
        }


        /// <summary>
        /// 文本的颜色
        /// </summary>
        private Color _FontColor;
        /// <summary>
        /// 获取或者文本的颜色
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
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, this._FontColor, -1, Resources.PictureDataLayer_FontColor);
                    unitUndo.SetValue = new SetValue(this.set_FontColor);

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", this._FontColor, value);

                    this._FontColor = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_FontColor(object value)
        {
            if (value is Color)
            {
                Color old = this._FontColor;

                Color setValue = (Color)value;
                // This check uses the same Color equality as the setter. Color.Red and
                // Color.FromArgb(255, 255, 0, 0) have equal channels but still compare as
                // different, because == also compares whether and how a color is named.
                if (this._FontColor != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", this._FontColor, value);
                    this._FontColor = (Color)value;
                    this.OnPropertyReplaced(e);
                }

                // The previous color is returned whether or not it was replaced.
                return old;
            }
            return null;
        }


        /// <summary>
        /// 是否自动调整字体大小以适应边界
        /// </summary>
        private bool _AutoAdjectFontSize;
        /// <summary>
        /// 获取或设置是否自动调整字体大小以适应边界
        /// </summary>
        public bool AutoAdjectFontSize
        {
            get
            {
                return this._AutoAdjectFontSize;
            }
            set
            {
                // The flag uses the same pattern. Its undo label comes from
                // Resources.BarcodeDataLayer_AutoAdjectFontSize.
                if (this._AutoAdjectFontSize != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, this._AutoAdjectFontSize, -1, Resources.BarcodeDataLayer_AutoAdjectFontSize);
                    unitUndo.SetValue = new SetValue(this.set_AutoAdjectFontSize);

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", this._AutoAdjectFontSize, value);

                    this._AutoAdjectFontSize = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Only a boxed bool is applied. Anything else returns null.
        /// </summary>
        private object set_AutoAdjectFontSize(object o)
        {
            if (o is bool)
            {
                bool old = this._AutoAdjectFontSize;

                bool setValue = (bool)o;
                if (this._AutoAdjectFontSize != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", this._AutoAdjectFontSize, o);
                    this._AutoAdjectFontSize = (bool)o;
                    this.OnPropertyReplaced(e);
                }

                return old;
            }
            return null;
        }


        /// <summary>
        /// 字体
        /// </summary>
        private Font _Font;
        /// <summary>
        /// 获取或者设置字体
        /// </summary>
        public Font Font
        {
            get
            {
                return this._Font;
            }
            set
            {
                // Font's != compares family name, size and style, so a new Font equal in every
                // attribute to the current one records nothing.
                if (this._Font != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, this._Font, -1, Resources.PictureDataLayer_Font);
                    unitUndo.SetValue = new SetValue(this.set_Font);

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", this._Font, value);

                    this._Font = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_Font(object value)
        {
            // A null argument fails the is test. set_Font then returns null and keeps the current
            // font, so only an actual Font instance is applied here, while the public setter also
            // accepts null.
            if (value is Font)
            {
                Font old = this._Font;

                Font setValue = (Font)value;
                if (this._Font != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", this._Font, value);
                    this._Font = (Font)value;
                    this.OnPropertyReplaced(e);
                }
                // The returned old font is the same object reference that was stored, not a new
                // Font.
                return old;
            }
            return null;
        }


        /// <summary>
        /// 图元文件数据
        /// </summary>
        private byte[] _Metafile;
        /// <summary>
        /// 获取或者设置图元文件数据
        /// </summary>
        public byte[] Metafile
        {
            get
            {
                return this._Metafile;
            }
            set
            {
                // The array is compared by reference. A new array with identical bytes counts as a
                // change, while changing bytes inside the stored array goes through no setter and
                // raises nothing.
                if (this._Metafile != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, this._Metafile, -1, Resources.PictureDataLayer_Bitmap);
                    unitUndo.SetValue = new SetValue(this.setMetafile);

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Metafile", this._Metafile, value);

                    this._Metafile = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// There is no type test. value as byte[] turns null or any argument that is not a byte
        /// array into null, which is then stored if the current data is not null. The previous
        /// array is returned in every case, even when nothing changed.
        /// </summary>
        private object setMetafile(object value)
        {
            byte[] old = this._Metafile;

            var setValue = value as byte[];
            if (this._Metafile != setValue)
            {
                //属性变化事件
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Metafile", this._Metafile, value);
                this._Metafile = setValue;
                this.OnPropertyReplaced(e);
            }
            return old;
        }


        /// <summary>
        /// 文本
        /// </summary>
        private string _Text;
        /// <summary>
        /// 获取或者设置文本
        /// </summary>
        public string Text
        {
            get
            {
                return this._Text;
            }
            set
            {
                if (this._Text != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, this._Text, -1, Resources.PictureDataLayer_SetText);
                    unitUndo.SetValue = new SetValue(this.set_Text);

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", this._Text, value);

                    this._Text = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_Text(object o)
        {
            // Only a string or null is applied. Any other value, or a text equal to the current
            // text, yields null instead of an old value.
            var setValue = o as string;
            // Read as "a non-null string, or null itself". A non-null argument of another type
            // leaves setValue null while o is not null, and falls through to the final return.
            if (setValue != null || o == null)
            {
                if (this._Text != setValue)
                {
                    string old = this._Text;

                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", this._Text, setValue);
                    this._Text = setValue;
                    this.OnPropertyReplaced(e);

                    // Example: with _Text "abc", passing "xyz" stores it, raises the event with
                    // old "abc" and new "xyz", and returns "abc".
                    return old;
                }
            }
            return null;
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public MetafileDataLayer()
        {
            // Name comes from the resources and ID is fixed to "Metafile". Both are members
            // inherited from DataLayer. Nothing else is set, so every other field starts at its
            // type's default: null strings, arrays and font, false flags, empty Color, and zero
            // Size and Point.
            this.Name = Resources.MetafileDataLayer;
            this.ID = "Metafile";
        }

        #endregion

        #region 属性

        /// <summary>
        /// 点
        /// </summary>
        private Point _AnchorPoint;
        /// <summary>
        /// 获取或设置锚点
        /// </summary>
        public Point AnchorPoint
        {
            get { return _AnchorPoint; }

            set
            {
                // Point equality compares X and Y. The entry label is
                // Resources.PictureDataLayer_SetAnchor.
                if (_AnchorPoint != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _AnchorPoint, -1, Resources.PictureDataLayer_SetAnchor);
                    unitUndo.SetValue = set_AnchorPoint;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, value);

                    _AnchorPoint = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Unlike set_ProportionalZoom, this returns the old point only when it actually changes.
        /// An equal point or a non-Point argument returns null.
        /// </summary>
        private object set_AnchorPoint(object o)
        {
            if (o is Point)
            {
                Point setValue = (Point)o;
                if (_AnchorPoint != setValue)
                {
                    Point old = _AnchorPoint;

                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, setValue);
                    _AnchorPoint = setValue;
                    OnPropertyReplaced(e);

                    // Example: with (0, 0) stored, passing (5, 3) stores it and returns (0, 0).
                    // Passing (5, 3) a second time returns null.
                    return old;
                }
            }
            return null;
        }


        /// <summary>
        /// 向量 0
        /// </summary>
        private Vector _Side0;
        /// <summary>
        /// 获取或设置向量 0
        /// </summary>
        public Vector Side0
        {
            get { return _Side0; }

            set
            {
                // The test relies on Vector's != operator. The entry stores _Side0 as it was
                // before the assignment.
                if (_Side0 != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _Side0, -1, Resources.PictureDataLayer_SetSide0);
                    unitUndo.SetValue = set_Side0;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", _Side0, value);

                    _Side0 = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Same shape as set_AnchorPoint: the previous Vector comes back only when a different
        /// Vector was applied. An equal Vector or another type gives null.
        /// </summary>
        private object set_Side0(object o)
        {
            if (o is Vector)
            {
                Vector setValue = (Vector)o;
                if (_Side0 != setValue)
                {
                    Vector old = _Side0;

                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", _Side0, setValue);
                    _Side0 = setValue;
                    OnPropertyReplaced(e);

                    return old;
                }
            }
            return null;
        }


        /// <summary>
        /// 向量 1
        /// </summary>
        private Vector _Side1;
        /// <summary>
        /// 获取或设置向量 1
        /// </summary>
        public Vector Side1
        {
            get { return _Side1; }

            set
            {
                // Side1 follows the Side0 sequence exactly, with its own label
                // Resources.PictureDataLayer_SetSide1.
                if (_Side1 != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _Side1, -1, Resources.PictureDataLayer_SetSide1);
                    unitUndo.SetValue = set_Side1;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", _Side1, value);

                    _Side1 = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// A boxed Vector equal to _Side1 is ignored and yields null. Only a differing one is
        /// stored and its predecessor returned.
        /// </summary>
        private object set_Side1(object o)
        {
            if (o is Vector)
            {
                Vector setValue = (Vector)o;

                if (_Side1 != setValue)
                {
                    Vector old = _Side1;

                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", _Side1, setValue);
                    _Side1 = setValue;
                    OnPropertyReplaced(e);

                    return old;
                }
            }
            return null;
        }

        #endregion

        #region 数据集

        private string _DataSourceName; // 数据集名称。

        /// <summary>
        /// 数据集名称。
        /// </summary>
        public string DataSourceName
        {
            get { return _DataSourceName; }

            set
            {
                if (_DataSourceName != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _DataSourceName, -1, Resources.ElementDataLayer_SetDataSourceName);
                    unitUndo.SetValue = set_DataSourceName;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);

                    _DataSourceName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// There is no type test. o as string maps null and any non-string to null, so a boxed
        /// number clears a non-null name, raises the event and returns the old name. When the name
        /// stays the same, the result is null.
        /// </summary>
        private object set_DataSourceName(object o)
        {
            var setValue = o as string;
            if (_DataSourceName != setValue)
            {
                string old = _DataSourceName;

                //属性变化事件
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, setValue);
                _DataSourceName = setValue;
                OnPropertyReplaced(e);

                // Example: with _DataSourceName "Orders", passing "Items" returns "Orders", and
                // passing "Items" again returns null.
                return old;
            }
            return null;
        }

        private string _BindingName; // 绑定字段名。

        /// <summary>
        /// 绑定字段名。
        /// </summary>
        public string BindingName
        {
            get { return _BindingName; }

            set
            {
                if (_BindingName != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _BindingName, -1, Resources.ElementDataLayer_SetBindingName);
                    unitUndo.SetValue = set_BindingName;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);

                    _BindingName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_BindingName(object o)
        {
            var setValue = o as string;
            // Same rule as set_DataSourceName: a non-string argument becomes null and is applied
            // as a change if a name is currently set.
            if (_BindingName != setValue)
            {
                string old = _BindingName;

                //属性变化事件
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, setValue);
                _BindingName = setValue;
                OnPropertyReplaced(e);

                return old;
            }
            return null;
        }

        /// <summary>
        /// 填充值。
        /// </summary>
        private bool _FillDataValid;
        /// <summary>
        /// 获取或设置填充值
        /// </summary>
        public bool FillDataValid
        {
            get { return _FillDataValid; }

            set
            {
                // FillDataValid follows the same undo sequence as the other flags.
                if (_FillDataValid != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _FillDataValid, -1, Resources.ElementDataLayer_FillDataValid);
                    unitUndo.SetValue = set_FillDataValid;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);

                    _FillDataValid = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Only a boxed bool is accepted. For any bool, including the current value, the previous
        /// flag is returned.
        /// </summary>
        private object set_FillDataValid(object o)
        {
            if (o is bool)
            {
                bool old = _FillDataValid;

                bool setValue = (bool)o;
                if (_FillDataValid != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);
                    _FillDataValid = (bool)o;
                    OnPropertyReplaced(e);
                }

                return old;
            }
            return null;
        }

        #endregion

        #region 绑定信息

        /// <summary>
        /// The version 2 fields in this region are _DataFormat, _DataSourceType, _ConnectionString,
        /// _TableName, _Precision and _PrecisionOfAngle. When absent from the serialized data they
        /// read back as null or 0.0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _DataFormat;

        public string DataFormat
        {
            get
            {
                return _DataFormat;
            }

            set
            {
                // String comparison is ordinal and case-sensitive, so "N2" over "n2" counts as a
                // change and records an entry.
                if (_DataFormat != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _DataFormat, -1, Resources.DataElementDataLayer_DataFormat);
                    unitUndo.SetValue = set_DataFormat;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, value);

                    _DataFormat = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_DataFormat(object o)
        {
            // Null is accepted as well, so undo/redo can set DataFormat back to null, just as
            // the public setter accepts null.
            if (o == null || o is string)
            {
                string old = _DataFormat;

                string setValue = o as string;
                if (_DataFormat != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, o);
                    _DataFormat = setValue;
                    OnPropertyReplaced(e);
                }

                // The previous format is returned even when the argument equals it. A boxed
                // non-string instead returns null, as below.
                return old;
            }

            return null;
        }

        [OptionalField(VersionAdded = 2)]
        private string _DataSourceType;
        /// <summary>
        /// 获取或设置数据源类型
        /// </summary>
        public string DataSourceType
        {
            get { return _DataSourceType; }

            set
            {
                if (_DataSourceType != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _DataSourceType, -1, Resources.DataElementDataLayer_DataSourceType);
                    unitUndo.SetValue = set_DataSourceType;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);

                    _DataSourceType = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_DataSourceType(object o)
        {
            // Only a string is applied.
            if (o == null || o is string)
            {
                // A null argument is accepted too and clears the type. A boxed non-string skips
                // this block and returns null without touching the field.
                string old = _DataSourceType;

                string setValue = o as string;
                if (_DataSourceType != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
                    _DataSourceType = setValue;
                    OnPropertyReplaced(e);
                }

                return old;
            }

            return null;
        }

        [OptionalField(VersionAdded = 2)]
        private string _ConnectionString;
        /// <summary>
        /// 获取或设置数据连接字符串
        /// </summary>
        public string ConnectionString
        {
            get { return _ConnectionString; }

            set
            {
                if (_ConnectionString != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _ConnectionString, -1, Resources.DataElementDataLayer_ConnectionString);
                    unitUndo.SetValue = set_ConnectionString;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);

                    _ConnectionString = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_ConnectionString(object o)
        {
            // Only a string is applied; the old string is returned whether or not it
            // changed.
            if (o == null || o is string)
            {
                string old = _ConnectionString;

                string setValue = o as string;
                // Comparison is ordinal string equality, so values that differ only in letter case
                // count as different and raise the event.
                if (_ConnectionString != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
                    _ConnectionString = setValue;
                    OnPropertyReplaced(e);
                }

                return old;
            }

            return null;
        }

        [OptionalField(VersionAdded = 2)]
        private string _TableName; // 数据表名字。

        /// <summary>
        /// 获取或设置数据表名称。
        /// </summary>
        public string TableName
        {
            get { return _TableName; }

            set
            {
                // TableName uses the same pattern, with the entry label
                // Resources.DataSource_TableName.
                if (_TableName != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _TableName, -1, Resources.DataSource_TableName);
                    unitUndo.SetValue = set_TableName;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, value);

                    _TableName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_TableName(object o)
        {
            // Only a string is applied; an unchanged name still returns the old value.
            if (o == null || o is string)
            {
                string old = _TableName;

                string setValue = o as string;
                // Passing null clears a set table name and returns that name. Null over null
                // returns null here as well, but only because old was null.
                if (_TableName != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, o);
                    _TableName = setValue;
                    OnPropertyReplaced(e);
                }

                return old;
            }

            return null;
        }

        [OptionalField(VersionAdded = 2)]
        private double _Precision;
        /// <summary>
        /// 获取或设置精度
        /// </summary>
        public double Precision
        {
            get { return _Precision; }

            set
            {
                // Double != is exact. 0.1 + 0.2 is not equal to 0.3, so assigning that sum over a
                // stored 0.3 records an entry. NaN never equals itself, so NaN over NaN also
                // counts as a change.
                if (_Precision != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _Precision, -1, Resources.Element_Precision);
                    unitUndo.SetValue = set_Precision;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, value);

                    _Precision = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_Precision(object o)
        {
            // o is double matches only a boxed double. A boxed int 2 or a float returns null with
            // no change, even though the public setter would accept 2 by implicit conversion.
            if (o is double)
            {
                double old = _Precision;

                double setValue = (double)o;
                if (_Precision != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, o);
                    _Precision = (double)o;
                    OnPropertyReplaced(e);
                }

                return old;
            }

            return null;
        }

        [OptionalField(VersionAdded = 2)]
        private double _PrecisionOfAngle;
        /// <summary>
        /// 获取或设置角度精度
        /// </summary>
        public double PrecisionOfAngle
        {
            get { return _PrecisionOfAngle; }

            set
            {
                // Same exact double comparison as Precision, applied to the angle precision.
                if (_PrecisionOfAngle != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _PrecisionOfAngle, -1, Resources.Element_PrecisionOfAngle);
                    unitUndo.SetValue = set_PrecisionOfAngle;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);

                    _PrecisionOfAngle = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_PrecisionOfAngle(object o)
        {
            // Only a boxed double is applied. The previous value is returned even when it is
            // equal.
            if (o is double)
            {
                double old = _PrecisionOfAngle;

                double setValue = (double)o;
                if (_PrecisionOfAngle != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
                    _PrecisionOfAngle = (double)o;
                    OnPropertyReplaced(e);
                }

                return old;
            }

            return null;
        }


        /// <summary>
        /// OptionalField version 3: this field reads back as null when the serialized data has no
        /// entry for it.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private string _PictureDataSourceType; // 位图数据源类型。

        /// <summary>
        /// 位图数据源类型。
        /// </summary>
        public string PictureDataSourceType
        {
            get { return _PictureDataSourceType; }

            set
            {
                // The entry label here is Resources.DataSource_PictureDataSourceType.
                if (_PictureDataSourceType != value)
                {
                    //Undo redo 信息
                    UnitUndo unitUndo = new UnitUndo(UndoKind.TempValue, UndoKind.TempValue, _PictureDataSourceType, -1, Resources.DataSource_PictureDataSourceType);
                    unitUndo.SetValue = set_PictureDataSourceType;

                    //属性变化的消息
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PictureDataSourceType", _PictureDataSourceType, value);

                    _PictureDataSourceType = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_PictureDataSourceType(object o)
        {
            // Only a string is applied; the previous value is always returned for the
            // reverse step.
            if (o == null || o is string)
            {
                // Null or a string is accepted. Any other argument returns null and the stored
                // type stays as it is.
                string old = _PictureDataSourceType;

                string setValue = o as string;
                if (_PictureDataSourceType != setValue)
                {
                    //属性变化事件
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PictureDataSourceType", _PictureDataSourceType, o);
                    _PictureDataSourceType = setValue;
                    OnPropertyReplaced(e);
                }

                return old;
            }

            return null;
        }

        #endregion
    }
}
