/*
 * Holds the display and data-binding settings of one cell as a serializable data layer, pairing
 * every public property setter with a private replay method. A setter that sees a real change
 * first packs the old value into an undo unit that points at its replay method. It then writes the
 * field, raises the property-replaced event, and finally hands the unit out through the bring-undo
 * event. The replay methods take and return object to match the SetValue delegate: they check the
 * argument's type, write the field and raise the same event, but never build an undo unit. Fields
 * marked OptionalField may be absent from an older serialized stream, in which case they load as
 * null.
 */
using System;
using System.Reflection;
using System.Drawing;
using Fennerel.Undo;
using Fennerel.DataLayers.Lable.Properties;
using System.Runtime.Serialization;
namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// CellElement和DataElement共通的DataLayer类。
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public sealed class CellDataLayer : DataLayer
    {
        #region Private Fields             
        /// <summary>
        /// SQL代码。
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private string _SQLCode;

        /// <summary>
        /// Starts false; IsSelected is the only property whose undo unit is marked with Accessary.
        /// </summary>
        private bool _IsSelected;

        /// <summary>
        /// Starts at 0. The setters compare with float inequality, so assigning NaN always counts
        /// as a change, because NaN never equals itself.
        /// </summary>
        private float _Width;

        /// <summary>
        /// Starts as the default Color value until FontColor is assigned; the constructor does not
        /// set it.
        /// </summary>
        private Color _FontColor;

        private Alignment _TextFormat;

        /// <summary>
        /// Starts null, since the constructor leaves it unset, so code that reads Font before it is
        /// assigned gets null.
        /// </summary>
        private Font _Font;

        private Color _BackgroundColor;

        /// <summary>
        /// Starts null; set_Text may also write null back into it.
        /// </summary>
        private string _Text;

        private bool _IsBackground;

        /// <summary>
        /// Unlike the string fields further down, these three carry no OptionalField attribute, so
        /// serialization treats them as required parts of the stored layer.
        /// </summary>
        private string _DataSourceName;
        private string _BindingName;
        private bool _FillDataValid;

        #region 2.0新增
        /// <summary>
        /// 数据格式。
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _DataFormat;

        /// <summary>
        /// 数据源类型。
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _DataSourceType;

        /// <summary>
        /// 连接字符串（可以是文件名）。
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _ConnectionString;

        /// <summary>
        /// 数据库的表名。
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _TableName;
        #endregion
        #endregion

        #region Propertys
        /// <summary>
        /// String != compares contents, so assigning an equal string built elsewhere records no
        /// undo step and raises no event.
        /// </summary>
        public string SQLCode
        {
            get { return _SQLCode; }
            set
            {
                if (_SQLCode != value)
                {
                    // The undo unit is built before the field is overwritten so that it captures
                    // the old SQL code. Building it after the assignment would hand it the new
                    // value instead.
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _SQLCode, -1, Resources.Element_SQLCode);
                    unitUndo.SetValue = new SetValue(set_SQLCode);

                    // The event arguments also take old and new values before the assignment, for
                    // the same reason.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);

                    _SQLCode = value;

                    // The event fires after the field is written, so handlers reading SQLCode
                    // already see the new value. The undo unit goes out only afterwards, once
                    // listeners have reacted.
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Replays an undo or redo step. It writes the field and raises the change event, but never
        /// creates another undo unit, so replaying does not add to the history. It returns the
        /// value it replaced, even when nothing changed, and returns null when given a non-string.
        /// </summary>
        private Object set_SQLCode(Object o)
        {
            // A null argument passes this test, so a replay can restore an SQL code that was null
            // before.
            if (o == null || o is string)
            {
                string back = _SQLCode;

                if (_SQLCode != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
                    _SQLCode = (string)o;

                    OnPropertyReplaced(e);
                }

                return back;
            }

            return null;
        }


        /// <summary>
        /// 获取或设置是否被选择。
        /// </summary>
        public bool IsSelected
        {
            get { return this._IsSelected; }
            set
            {
                if (_IsSelected != value)
                {
                    // The -1 and the resource caption follow the same pattern in every setter;
                    // only this one also sets Accessary on its unit.
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _IsSelected, -1, Resources.CellDataLayer_IsSelected);
                    unitUndo.SetValue = new SetValue(set_IsSelected); unitUndo.Accessary = true;

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);

                    _IsSelected = value;

                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Accepts only a boxed bool; null or any other type returns null and leaves the field
        /// untouched. The previous flag is returned even when it already equalled the argument.
        /// </summary>
        private Object set_IsSelected(Object value)
        {
            if (value is bool)
            {
                bool back = this._IsSelected;

                // Raising the event only on a real change keeps a redundant replay from notifying
                // listeners.
                if (_IsSelected != (bool)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", this._IsSelected, value);
                    _IsSelected = (bool)value;

                    OnPropertyReplaced(e);
                }

                return back;
            }
            else return null;
        }

        /// <summary>
        /// Uses the same old-value-first ordering as the other setters; see the note on _Width
        /// about NaN.
        /// </summary>
        public float Width
        {
            get { return this._Width; }
            set
            {
                if (_Width != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _Width, -1, Resources.CellDataLayer_Width);
                    unitUndo.SetValue = new SetValue(set_Width);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Width", _Width, value);

                    _Width = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Requires a boxed float exactly. For example, with a width of 10, passing 12.5f sets 12.5
        /// and returns 10, while passing 12.5 as a double or 12 as an int fails the type test and
        /// returns null.
        /// </summary>
        private object set_Width(object value)
        {
            if (value is float)
            {
                float back = this._Width;

                if (_Width != (float)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Width", _Width, value);
                    _Width = (float)value;

                    OnPropertyReplaced(e);
                }

                // The old width is returned whether or not it changed: replaying 10f onto a width
                // of 10 returns 10 and raises no event.
                return back;
            }

            return null;
        }

        public Color FontColor
        {
            get { return this._FontColor; }
            set
            {
                // Color equality compares the four ARGB channels.
                if (_FontColor != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _FontColor, -1, Resources.CellDataLayer_FontColor);
                    unitUndo.SetValue = new SetValue(set_FontColor);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);

                    _FontColor = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Color is a struct, so a null argument fails the type test and is refused. The returned
        /// old color is a boxed copy of the field.
        /// </summary>
        private object set_FontColor(object value)
        {
            if (value is Color)
            {
                Color back = this._FontColor;

                if (_FontColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                    _FontColor = (Color)value;

                    OnPropertyReplaced(e);
                }

                return back;
            }

            return null;
        }

        /// <summary>
        /// Changing the alignment follows the same build-unit, write, notify, hand-out order as the
        /// other setters.
        /// </summary>
        public Alignment TextFormat
        {
            get { return this._TextFormat; }
            set
            {
                if (_TextFormat != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _TextFormat, -1, Resources.CellDataLayer_TextFormat);
                    unitUndo.SetValue = new SetValue(set_TextFormat);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextFormat", _TextFormat, value);

                    _TextFormat = value;

                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Only a boxed Alignment is accepted; anything else returns null. The old alignment comes
        /// back even when the argument matched it.
        /// </summary>
        private object set_TextFormat(object value)
        {
            if (value is Alignment)
            {
                Alignment back = this._TextFormat;

                if (_TextFormat != (Alignment)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextFormat", _TextFormat, value);
                    _TextFormat = (Alignment)value;

                    OnPropertyReplaced(e);
                }

                return back;
            }
            return null;
        }

        public Font Font
        {
            get { return this._Font; }
            set
            {
                // Font's equality operators compare values. A separate Font with identical
                // settings counts as no change.
                if (_Font != value)
                {
                    // The old Font object itself is placed in the undo unit and the event
                    // arguments; nothing here copies or disposes it.
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _Font, -1, Resources.CellDataLayer_Font);
                    unitUndo.SetValue = new SetValue(set_Font);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);

                    _Font = value;

                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Returns the previous Font object. While the field is still null, the returned value is
        /// null, which looks the same as the result of a refused argument.
        /// </summary>
        private object set_Font(object value)
        {
            if (value is Font)
            {
                Font back = this._Font;

                // Same comparison as in the setter; a null argument fails the type test
                // above and is rejected, so undo can never restore a null font.
                if (_Font != (Font)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);
                    _Font = (Font)value;

                    OnPropertyReplaced(e);
                }

                return back;
            }
            return null;
        }

        public Color BackgroundColor
        {
            get { return this._BackgroundColor; }
            set
            {
                if (_BackgroundColor != value)
                {
                    // The caption comes from a resource named for setting the background color;
                    // the steps match FontColor but touch only the background field.
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _BackgroundColor, -1, Resources.CellDataLayer_SetBackgroundColor);
                    unitUndo.SetValue = new SetValue(set_BackgroundColor);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BackgroundColor", _BackgroundColor, value);

                    _BackgroundColor = value;

                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Mirrors set_FontColor for the background field. A boxed Color is required, and the old
        /// color is returned whether or not it changed.
        /// </summary>
        private object set_BackgroundColor(object value)
        {
            if (value is Color)
            {
                Color back = this._BackgroundColor;

                if (_BackgroundColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BackgroundColor", _BackgroundColor, value);

                    _BackgroundColor = (Color)value;

                    OnPropertyReplaced(e);
                }

                return back;
            }

            return null;
        }

        public string Text
        {
            get { return this._Text; }
            set
            {
                if (_Text != value)
                {
                    // Holds the previous text, which may be null, so undo can clear the text
                    // again.
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _Text, -1, Resources.CellDataLayer_SetText);
                    unitUndo.SetValue = new SetValue(set_Text);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", _Text, value);

                    _Text = value;

                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Unlike the other replay methods, this returns the old text only when it actually
        /// changed. A null argument clears the text; a non-string argument, or text equal to the
        /// current value, leaves the field untouched and returns null.
        /// </summary>
        private object set_Text(object o)
        {
            string s = o as string;

            // Example: with text "A", passing "B" sets it and returns "A"; passing "A" or the
            // number 5 returns null. Passing null clears the text and returns "A". When the old
            // text was null, the result is null even though the field did change.
            if ((o == null || s != null) && _Text != s)
            {
                string back = this._Text;

                // The event carries s rather than o; both are the same here, because the condition
                // only lets a string or null through.
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", _Text, s);

                _Text = s;

                OnPropertyReplaced(e);

                return back;
            }

            return null;
        }

        public bool IsBackground
        {
            get { return this._IsBackground; }
            set
            {
                if (_IsBackground != value)
                {
                    // The unit records the old flag before the field is overwritten, so undo
                    // restores the earlier state.
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _IsBackground, -1, Resources.CellDataLayer_IsBackground);
                    unitUndo.SetValue = new SetValue(set_IsBackground);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);

                    _IsBackground = value;

                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Follows the bool pattern of set_IsSelected: only a boxed bool is accepted, and the old
        /// flag is returned even if it is unchanged.
        /// </summary>
        private object set_IsBackground(object o)
        {
            if (o is bool)
            {
                bool back = _IsBackground;

                if (_IsBackground != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);

                    _IsBackground = (bool)o;

                    OnPropertyReplaced(e);
                }

                return back;
            }
            return null;
        }
        #endregion

        #region Constructers and Destructers
        /// <summary>
        /// Only the display name and the fixed ID are set here. The other fields keep their
        /// language defaults: null strings and font, false flags, a width of zero and the default
        /// Color values.
        /// </summary>
        public CellDataLayer()
        {
            this.Name = Resources.CellDataLayer;
            this.ID = "Cell";
        }
        #endregion

        #region Methods

        #region DataElement数据源绑定属性

        /// <summary>
        /// Changing the data source name follows the same undo and event order as the display
        /// properties above.
        /// </summary>
        public string DataSourceName
        {
            get { return _DataSourceName; }
            set
            {
                if (_DataSourceName != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _DataSourceName, -1, Resources.CellDataLayer_SetDataSourceName);
                    unitUndo.SetValue = new SetValue(set_DataSourceName);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);

                    _DataSourceName = value;

                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Unlike the string replay methods further down, this one converts with as, so a
        /// non-string argument is read as null and clears the name. It returns the old name only
        /// when the field changed. An unchanged value, or an old name that was null, yields null.
        /// </summary>
        private object set_DataSourceName(object o)
        {
            string value = o as string;

            // Comparison uses string contents, so replaying an equal string raises no event.
            if (_DataSourceName != value)
            {
                string back = _DataSourceName;

                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);

                _DataSourceName = value;
                OnPropertyReplaced(e);

                return back;
            }
            return null;
        }

        /// <summary>
        /// Same pattern as DataSourceName, for the binding name.
        /// </summary>
        public string BindingName
        {
            get { return _BindingName; }
            set
            {
                if (_BindingName != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _BindingName, -1, Resources.CellDataLayer_SetBindingName);
                    unitUndo.SetValue = new SetValue(set_BindingName);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);

                    _BindingName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Same conversion and return rule as set_DataSourceName: a non-string clears the binding
        /// name, and null comes back when nothing changed.
        /// </summary>
        private object set_BindingName(object o)
        {
            string value = o as string;

            if (_BindingName != value)
            {
                string back = _BindingName;

                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);

                _BindingName = value;
                OnPropertyReplaced(e);

                return back;
            }

            return null;
        }

        /// <summary>
        /// The unit stores the current flag, read through this, before the assignment below
        /// replaces it.
        /// </summary>
        public bool FillDataValid
        {
            get { return _FillDataValid; }
            set
            {
                if (_FillDataValid != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, this._FillDataValid, -1, Resources.CellDataLayer_FillDataValid);
                    unitUndo.SetValue = new SetValue(set_FillDataValid);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);

                    _FillDataValid = value;

                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Only a boxed bool is accepted; null or any other type returns null with the flag
        /// untouched, and the old flag is returned even when unchanged.
        /// </summary>
        private object set_FillDataValid(object o)
        {
            if (o is bool)
            {
                bool back = this._FillDataValid;

                if (_FillDataValid != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);

                    _FillDataValid = (bool)o;
                    OnPropertyReplaced(e);
                }

                return back;
            }
            return null;
        }
        #endregion

        #region DataSource数据源绑定属性
        /// <summary>
        /// This setter and the three that follow take their undo captions from resources named for
        /// other layer types; their steps match SQLCode.
        /// </summary>
        public string DataFormat
        {
            get { return _DataFormat; }
            set
            {
                if (_DataFormat != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _DataFormat, -1, Resources.DataElementDataLayer_DataFormat);
                    unitUndo.SetValue = new SetValue(set_DataFormat);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, value);

                    _DataFormat = value;

                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Any non-string is rejected and returns null.
        /// </summary>
        private object set_DataFormat(object o)
        {
            // The null check comes first because a null reference never satisfies is string, and
            // undo must be able to restore a format that was null.
            if (o == null || o is string)
            {
                string back = _DataFormat;

                if (_DataFormat != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, o);

                    _DataFormat = (string)o;

                    OnPropertyReplaced(e);
                }

                return back;
            }
            return null;
        }

        /// <summary>
        /// Changing the source type builds the undo unit from the old value before writing the new
        /// one.
        /// </summary>
        public string DataSourceType
        {
            get { return _DataSourceType; }
            set
            {
                if (_DataSourceType != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _DataSourceType, -1, Resources.DataElementDataLayer_DataSourceType);
                    unitUndo.SetValue = new SetValue(set_DataSourceType);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);

                    _DataSourceType = value;

                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Follows set_DataFormat: null is a valid value to restore, any other non-string is
        /// refused with null, and the previous value is returned even when nothing changed.
        /// </summary>
        private object set_DataSourceType(object o)
        {
            if (o == null || o is string)
            {
                string back = _DataSourceType;

                if (_DataSourceType != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);

                    _DataSourceType = (string)o;

                    OnPropertyReplaced(e);
                }

                return back;
            }
            return null;
        }

        public string ConnectionString
        {
            get { return _ConnectionString; }
            set
            {
                if (_ConnectionString != value)
                {
                    // The whole previous connection string, possibly null, is kept in the undo
                    // unit so undo can put it back unchanged.
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _ConnectionString, -1, Resources.DataElementDataLayer_ConnectionString);
                    unitUndo.SetValue = new SetValue(set_ConnectionString);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);

                    _ConnectionString = value;

                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Same type test and return rule as set_DataFormat; a null argument clears the connection
        /// string.
        /// </summary>
        private object set_ConnectionString(object o)
        {
            if (o == null || o is string)
            {
                string back = _ConnectionString;

                if (_ConnectionString != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);

                    _ConnectionString = (string)o;

                    OnPropertyReplaced(e);
                }

                return back;
            }
            return null;
        }

        /// <summary>
        /// Its undo caption comes from the DataSource_TableName resource, while the setters just
        /// above use DataElementDataLayer captions.
        /// </summary>
        public string TableName
        {
            get { return _TableName; }
            set
            {
                if (_TableName != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.UndoPropertyChanged, UndoKind.RedoPropertyChanged, _TableName, -1, Resources.DataSource_TableName);
                    unitUndo.SetValue = new SetValue(set_TableName);

                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, value);

                    _TableName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Same rule as the other string replay methods in this region: null or a string is applied
        /// and the old name returned; any other type returns null and leaves the field as it is.
        /// </summary>
        private object set_TableName(object o)
        {
            if (o == null || o is string)
            {
                string back = _TableName;

                if (_TableName != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, o);

                    _TableName = (string)o;
                    OnPropertyReplaced(e);
                }

                return back;
            }
            return null;
        }
        #endregion

        #endregion
    }
}
