/*
 * Holds the editable state of a curve element: its point list, text and font, stroke and fill
 * styling, lock, selection and background flags, and settings that tie it to a data source. Every
 * settable property follows one path. The setter compares the new value with the field and, on a
 * change, builds a UnitUndo holding the old value and a private set_ callback. It then stores the
 * new value, raises OnPropertyReplaced, and passes the unit on through OnBringUnitUndo. Undo and
 * redo call that set_ callback with the stored value, and the callback returns the value it
 * replaced for the opposite step. Most callbacks return the replaced value even when nothing
 * changed, while those for Angle, LineWidth, LineType, Text, DataSourceName and BindingName return
 * null for an unchanged value.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Runtime.Serialization;
using Fennerel.Undo;

namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// the curve layer
    /// </summary>
    [Serializable()]
    [Obfuscation(Exclude = true)]
    public sealed class CurveDataLayer : DataLayer
    {
        #region Fields & Properties

        /// <summary>
        /// OptionalField lets streams written before this field existed still deserialize. In that
        /// case the field is left at its default, so SQLCode reads as null after loading such a
        /// stream.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private string _SQLCode;//the sql code used to request data
        /// <summary>
        /// This setter is the template every property below repeats. Assigning a value equal to the
        /// field does nothing: no event is raised and no undo unit is produced. Strings compare by
        /// content, so null and the empty string count as different values.
        /// </summary>
        public string SQLCode
        {
            get { return _SQLCode; }
            set
            {
                if (_SQLCode != value)
                {
                    // The unit is built before the field is overwritten, so it carries the value
                    // an undo must write back. The set_SQLCode callback is the code the undo
                    // system calls with that value.
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _SQLCode, -1, Properties.Resources.Element_SQLCode);
                    unitUndo.SetValue = set_SQLCode;

                    // The event args are created before the assignment because they must carry the
                    // old text next to the new one.
                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
                    _SQLCode = value;

                    // Handlers run after the field is updated, so a handler that reads SQLCode
                    // sees the new text. The undo unit is published only after the event, once the
                    // change is complete.
                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// This is the undo and redo callback. It applies the stored value and returns the value it
        /// replaced, which becomes the value for the opposite step. It returns the old value even
        /// when the argument equals the current one. A non-string argument returns
        /// null and changes nothing.
        /// </summary>
        private object set_SQLCode(object o)
        {
            // Null is accepted explicitly because an is-test is false for null, and null is a
            // valid stored SQLCode that an undo may need to restore.
            if (o == null || o is string)
            {
                string oldValue = this._SQLCode;
                if (this._SQLCode != (string)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("SQLCode", this._SQLCode, o);
                    this._SQLCode = (string)o;
                    this.OnPropertyReplaced(args);
                }
                return oldValue;
            }
            return null;
        }
        private double _Angle;
        public double Angle
        {
            get { return _Angle; }
            set
            {
                // Doubles compare with !=, so a NaN angle counts as a change on every assignment,
                // because NaN is unequal to itself. Each such assignment raises an event and
                // produces an undo unit.
                if (_Angle != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _Angle, -1, Properties.Resources.CurveDataLayer_SetAngle);
                    unitUndo.SetValue = set_Angle;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("Angle", _Angle, value);
                    _Angle = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Unlike set_SQLCode, this callback returns null when the argument equals the current
        /// angle instead of returning the old value. Trace: the angle goes from 0 to 30, and the
        /// unit stores 0. Undo calls set_Angle(0), which writes 0 and returns 30, and a redo
        /// reapplies that 30.
        /// </summary>
        private object set_Angle(object o)
        {
            // The unit stores the angle boxed as a double, so this type test matches it. A boxed
            // int or float fails the test, leaves the angle unchanged and returns null.
            if (o is double)
            {
                double dValue = (double)o;
                if (_Angle != dValue)
                {
                    double oldValue = this._Angle;
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Angle", this._Angle, dValue);
                    this._Angle = dValue;
                    this.OnPropertyReplaced(args);
                    return oldValue;
                }
            }
            return null;
        }
        private Size _OriginSize;//设计时的尺寸
        public Size OriginSize
        {
            get { return _OriginSize; }
            set
            {
                // Size equality compares both Width and Height, so a change to either one records
                // an undo unit.
                if (_OriginSize != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _OriginSize, -1, Properties.Resources.CurveDataLayer_OriginSize);
                    unitUndo.SetValue = set_OriginSize;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// For any Size argument this returns the size held before the call, even when the argument
        /// equals it. The event is raised only on a real change. Null or any other type returns
        /// null and changes nothing.
        /// </summary>
        private object set_OriginSize(object value)
        {
            if (value is Size)
            {
                Size helpValue = this._OriginSize;
                if (this._OriginSize != (Size)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("OriginSize", this._OriginSize, value);
                    this._OriginSize = (Size)value;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        private Alignment _TextAlignment;//the alignment of text
        public Alignment TextAlignment
        {
            get { return _TextAlignment; }
            set
            {
                if (_TextAlignment != value)
                {
                    // The enum value is boxed into the unit, and set_TextAlignment's type test
                    // expects exactly that boxed Alignment.
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _TextAlignment, -1, Properties.Resources.CurveDataLayer_TextAlignment);
                    unitUndo.SetValue = set_TextAlignment;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
                    _TextAlignment = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// The event args receive the argument boxed, as passed in, while the field takes the
        /// unboxed copy. Handlers therefore see an object for the new value and the field value for
        /// the old one.
        /// </summary>
        private object set_TextAlignment(object value)
        {
            if (value is Alignment)
            {
                Alignment helpValue = this._TextAlignment;
                if (this._TextAlignment != (Alignment)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("TextAlignment", this._TextAlignment, value);
                    this._TextAlignment = (Alignment)value;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        /// <summary>
        /// Added in stream version 2. Streams from before that version leave the flag false, so
        /// such curves load unlocked.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private bool _IsLocked;//is the primitive locked 
        public bool IsLocked
        {
            get { return _IsLocked; }
            set
            {
                if (_IsLocked != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _IsLocked, -1, Properties.Resources.CurveDataLayer_IsLocked);
                    unitUndo.SetValue = set_IsLocked;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Any bool argument yields the previous flag, so undo and redo can alternate without
        /// limit. After locking, undo calls this with false and gets true back, and redo writes
        /// that true again.
        /// </summary>
        private object set_IsLocked(object value)
        {
            if (value is bool)
            {
                bool helpValue = this._IsLocked;
                if (this._IsLocked != (bool)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsLocked", this._IsLocked, value);
                    this._IsLocked = (bool)value;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        /// <summary>
        /// The collection is created by the field initializer and exposed read-only. Callers can
        /// change its contents but cannot replace the collection itself. The constructor and
        /// OnDeserialized both hand this instance to AddChildUndo.
        /// </summary>
        private DataLayerCollection<Point> _Points = new DataLayerCollection<Point>();//the points of the curve
        public DataLayerCollection<Point> Points
        {
            get { return _Points; }
        }
        private bool _IsBackground;
        public bool IsBackground
        {
            get { return _IsBackground; }
            set
            {
                if (_IsBackground != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _IsBackground, -1, Properties.Resources.CurveDataLayer_IsBackground);
                    unitUndo.SetValue = set_IsBackground;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
                    _IsBackground = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// This follows the bool pattern: the previous flag is returned for any bool argument, and
        /// null is returned for anything else, including null.
        /// </summary>
        private object set_IsBackground(object o)
        {
            if (o is bool)
            {
                bool helpValue = this._IsBackground;
                if (this._IsBackground != (bool)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsBackground", this._IsBackground, o);
                    this._IsBackground = (bool)o;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        private bool _IsSelected;//is the primitive selected
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected != value)
                {
                    // Apart from setting Accessary below, this unit is built exactly like the
                    // other flags' units.
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _IsSelected, -1, Properties.Resources.CurveDataLayer_IsSelected);
                    unitUndo.SetValue = set_IsSelected;
                    // This is the only setter in the class that sets Accessary on its undo unit.
                    // What the flag changes is decided inside the undo system, not here.
                    unitUndo.Accessary = true;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Restoring the selection goes through the same route as the other flags, raising
        /// PropertyReplaced with the name IsSelected. Listeners cannot tell an undo from a direct
        /// assignment.
        /// </summary>
        private object set_IsSelected(object value)
        {
            if (value is bool)
            {
                bool helpValue = this._IsSelected;
                if (this._IsSelected != (bool)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsSelected", this._IsSelected, value);
                    this._IsSelected = (bool)value;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        private Color _FontColor;//the color to draw the text
        public Color FontColor
        {
            get { return _FontColor; }
            set
            {
                // Color equality compares the four ARGB channels.
                if (_FontColor != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _FontColor, -1, Properties.Resources.CurveDataLayer_FontColor);
                    unitUndo.SetValue = set_FontColor;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                    _FontColor = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// A null argument fails the type test because Color is a value type and cannot be null.
        /// Only a boxed Color is applied, and any other argument returns null.
        /// </summary>
        private object set_FontColor(object value)
        {
            if (value is Color)
            {
                Color helpValue = this._FontColor;
                if (this._FontColor != (Color)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FontColor", this._FontColor, value);
                    this._FontColor = (Color)value;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        private bool _AutoAdjectFontSize;
        public bool AutoAdjectFontSize
        {
            get { return _AutoAdjectFontSize; }
            set
            {
                if (_AutoAdjectFontSize != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _AutoAdjectFontSize, -1, Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize);
                    unitUndo.SetValue = set_AutoAdjectFontSize;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, value);
                    _AutoAdjectFontSize = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// This follows the bool pattern: the flag held before the call is returned even when the
        /// argument matches it, so the undo system always gets a value back for a bool argument.
        /// </summary>
        private object set_AutoAdjectFontSize(object o)
        {
            if (o is bool)
            {
                bool helpValue = this._AutoAdjectFontSize;
                if (this._AutoAdjectFontSize != (bool)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("AutoAdjectFontSize", this._AutoAdjectFontSize, o);
                    this._AutoAdjectFontSize = (bool)o;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        private Font _Font;//the font to draw the text
        public Font Font
        {
            get { return _Font; }
            set
            {
                // Font is a reference type without an equality operator, so != compares
                // references. A new Font with the same family, size and style still counts as a
                // change, raising the event and producing an undo unit.
                if (_Font != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _Font, -1, Properties.Resources.CurveDataLayer_Font);
                    unitUndo.SetValue = set_Font;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("Font", _Font, value);
                    _Font = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Only a non-null Font passes the type test. Null or any other argument leaves the font as
        /// it is and returns null. The comparison is by reference, as in the setter.
        /// </summary>
        private object set_Font(object value)
        {
            if (value is Font)
            {
                Font helpValue = this._Font;
                if (this._Font != (Font)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Font", this._Font, value);
                    this._Font = (Font)value;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        private Color _StrokeColor;//the color to draw the prompt line
        public Color StrokeColor
        {
            get { return _StrokeColor; }
            set
            {
                if (_StrokeColor != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _StrokeColor, -1, Properties.Resources.CurveDataLayer_SetStrokeColor);
                    unitUndo.SetValue = set_StrokeColor;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
                    _StrokeColor = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// This has the same shape as set_FontColor but writes _StrokeColor and raises the event
        /// under the name StrokeColor.
        /// </summary>
        private object set_StrokeColor(object value)
        {
            if (value is Color)
            {
                Color helpValue = this._StrokeColor;
                if (this._StrokeColor != (Color)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("StrokeColor", this._StrokeColor, value);
                    this._StrokeColor = (Color)value;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        private string _Text;//the displayed text
        public string Text
        {
            get { return _Text; }
            set
            {
                // Text compares by content, so setting the same string again, even as a different
                // instance, produces no event and no undo unit.
                if (_Text != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _Text, -1, Properties.Resources.ActiveVisual_Control);
                    unitUndo.SetValue = set_Text;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("Text", _Text, value);
                    _Text = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// A non-string argument leaves Text unchanged and returns null.
        /// An equal value also returns null
        /// instead of the current text.
        /// </summary>
        private object set_Text(object o)
        {
            string value = o as string;
            // A null argument passes the first test. A non-string argument makes value null while
            // o stays non-null, so the whole condition fails. Example: with text "A", argument "B"
            // writes "B" and returns "A", while argument 5 returns null and keeps "A".
            if ((o == null || value != null) && _Text != value)
            {
                string helpValue = this._Text;
                PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Text", this._Text, value);
                this._Text = value;
                this.OnPropertyReplaced(args);
                return helpValue;
            }
            return null;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Sets the display name from resources and the fixed ID "Curve", then registers the Points
        /// collection with AddChildUndo.
        /// </summary>
        public CurveDataLayer()
        {
            this.Name = Properties.Resources.CurveDataLayer;
            this.ID = "Curve";
            this.AddChildUndo(this.Points);
        }
        /// <summary>
        /// Constructors do not run when the formatter rebuilds an object, so the AddChildUndo
        /// registration is repeated here. By this point all fields, including _Points, are
        /// restored, so the registration targets the deserialized collection rather than the
        /// initializer's.
        /// </summary>
        [OnDeserialized()]
        void OnDeserialized(StreamingContext context)
        {
            this.AddChildUndo(this.Points);
        }
        #endregion

        #region Private Members

        private double _LineWidth;//the prompt line width
        public double LineWidth
        {
            get { return _LineWidth; }
            set
            {
                // As with Angle, NaN is unequal to itself, so assigning NaN repeatedly records a
                // change each time.
                if (_LineWidth != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _LineWidth, -1, Properties.Resources.CurveDataLayer_SetLineWidth);
                    unitUndo.SetValue = set_LineWidth;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("LineWidth", _LineWidth, value);
                    _LineWidth = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// This returns null for an unchanged width, like set_Angle, and returns the old width only
        /// when the field actually changes.
        /// </summary>
        private object set_LineWidth(object o)
        {
            if (o is double)
            {
                double dValue = (double)o;
                if (_LineWidth != dValue)
                {
                    double oldValue = this._LineWidth;
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("LineWidth", this._LineWidth, dValue);
                    this._LineWidth = dValue;
                    this.OnPropertyReplaced(args);
                    return oldValue;
                }
            }
            return null;
        }
        private int _LineType;//the prompt line stroke type
        public int LineType
        {
            get { return _LineType; }
            set
            {
                if (_LineType != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _LineType, -1, Properties.Resources.CurveDataLayer_SetLineType);
                    unitUndo.SetValue = set_LineType;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("LineType", _LineType, value);
                    _LineType = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// The unit holds the line type boxed as an int, which is what this type test expects. A
        /// boxed long or short fails it and returns null.
        /// </summary>
        private object set_LineType(object o)
        {
            if (o is int)
            {
                int dValue = (int)o;
                if (_LineType != dValue)
                {
                    int oldValue = this._LineType;
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("LineType", this._LineType, dValue);
                    this._LineType = dValue;
                    this.OnPropertyReplaced(args);
                    return oldValue;
                }
            }
            return null;
        }
        private string _DataSourceName;//the data source to fill the text
        public string DataSourceName
        {
            get { return _DataSourceName; }
            set
            {
                if (_DataSourceName != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _DataSourceName, -1, Properties.Resources.ElementDataLayer_SetDataSourceName);
                    unitUndo.SetValue = set_DataSourceName;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
                    _DataSourceName = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Uses as instead of a type test, so any non-string argument is treated as null and clears
        /// a name that was set. The old name is returned only on a change; an argument equal to the
        /// current name returns null.
        /// </summary>
        private object set_DataSourceName(object o)
        {
            string value = o as string;
            if (this._DataSourceName != value)
            {
                string helpValue = this._DataSourceName;
                PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceName", this._DataSourceName, value);
                this._DataSourceName = value;
                this.OnPropertyReplaced(args);
                return helpValue;
            }
            return null;

        }
        private string _BindingName;//the name of the data in the data soure
        public string BindingName
        {
            get { return _BindingName; }
            set
            {
                if (_BindingName != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _BindingName, -1, Properties.Resources.ElementDataLayer_SetBindingName);
                    unitUndo.SetValue = set_BindingName;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
                    _BindingName = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Works like set_DataSourceName. Example: with the name "Qty", the argument "Qty" returns
        /// null, while "Price" writes "Price", raises the event and returns "Qty". A non-string
        /// argument acts as null.
        /// </summary>
        private object set_BindingName(object o)
        {
            string value = o as string;
            if (this._BindingName != value)
            {
                string helpValue = this._BindingName;
                PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BindingName", this._BindingName, value);
                this._BindingName = value;
                this.OnPropertyReplaced(args);
                return helpValue;
            }
            return null;

        }
        private bool _FillDataValid;//is fill the data into text valid 
        public bool FillDataValid
        {
            get { return _FillDataValid; }
            set
            {
                if (_FillDataValid != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _FillDataValid, -1, Properties.Resources.ElementDataLayer_FillDataValid);
                    unitUndo.SetValue = set_FillDataValid;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
                    _FillDataValid = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// This is the bool pattern: the flag held before the call is returned for every bool
        /// argument, and null for anything else.
        /// </summary>
        private object set_FillDataValid(object o)
        {
            if (o is bool)
            {
                bool helpValue = this._FillDataValid;
                if (this._FillDataValid != (bool)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FillDataValid", this._FillDataValid, o);
                    this._FillDataValid = (bool)o;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        /// <summary>
        /// Added in stream version 2. Older streams leave the format null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _DataFormat;//the format to draw the text
        public string DataFormat
        {
            get { return _DataFormat; }
            set
            {
                if (_DataFormat != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _DataFormat, -1, Properties.Resources.DataElementDataLayer_DataFormat);
                    unitUndo.SetValue = set_DataFormat;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("DataFormat", _DataFormat, value);
                    _DataFormat = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Null passes explicitly so a missing format can be restored by undo. The old format is
        /// returned for any string or null argument, even an unchanged one.
        /// </summary>
        private object set_DataFormat(object o)
        {
            if (o == null || o is string)
            {
                string oldValue = this._DataFormat;
                if (this._DataFormat != (string)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataFormat", this._DataFormat, o);
                    this._DataFormat = (string)o;
                    this.OnPropertyReplaced(args);
                }
                return oldValue;
            }
            return null;
        }
        /// <summary>
        /// Added in stream version 2, like the other data-source strings below. Older streams leave
        /// it null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _DataSourceType;
        public string DataSourceType
        {
            get { return _DataSourceType; }
            set
            {
                if (_DataSourceType != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _DataSourceType, -1, Properties.Resources.DataElementDataLayer_DataSourceType);
                    unitUndo.SetValue = set_DataSourceType;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
                    _DataSourceType = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Non-string arguments are ignored.
        /// </summary>
        private object set_DataSourceType(object o)
        {
            if (o == null || o is string)
            {
                string oldValue = this._DataSourceType;
                // The cast cannot throw here because the surrounding test admits only null or a
                // string.
                if (this._DataSourceType != (string)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceType", this._DataSourceType, o);
                    this._DataSourceType = (string)o;
                    this.OnPropertyReplaced(args);
                }
                return oldValue;
            }
            return null;
        }
        [OptionalField(VersionAdded = 2)]
        private string _ConnectionString;
        public string ConnectionString
        {
            get { return _ConnectionString; }
            set
            {
                if (_ConnectionString != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _ConnectionString, -1, Properties.Resources.DataElementDataLayer_ConnectionString);
                    unitUndo.SetValue = set_ConnectionString;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
                    _ConnectionString = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Non-string arguments are ignored.
        /// </summary>
        private object set_ConnectionString(object o)
        {
            if (o == null || o is string)
            {
                string oldValue = this._ConnectionString;
                if (this._ConnectionString != (string)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ConnectionString", this._ConnectionString, o);
                    this._ConnectionString = (string)o;
                    this.OnPropertyReplaced(args);
                }
                return oldValue;
            }
            return null;
        }
        [OptionalField(VersionAdded = 2)]
        private string _TableName;
        public string TableName
        {
            get { return _TableName; }
            set
            {
                if (_TableName != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _TableName, -1, Properties.Resources.DataSource_TableName);
                    unitUndo.SetValue = set_TableName;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("TableName", _TableName, value);
                    _TableName = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Non-string arguments are ignored.
        /// </summary>
        private object set_TableName(object o)
        {
            if (o == null || o is string)
            {
                string oldValue = this._TableName;
                if (this._TableName != (string)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("TableName", this._TableName, o);
                    this._TableName = (string)o;
                    this.OnPropertyReplaced(args);
                }
                return oldValue;
            }
            return null;
        }
        /// <summary>
        /// Added in stream version 2. Older streams leave the value 0.0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private double _Precision;
        public double Precision
        {
            get { return _Precision; }
            set
            {
                if (_Precision != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _Precision, -1, Properties.Resources.Element_Precision);
                    unitUndo.SetValue = set_Precision;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("Precision", _Precision, value);
                    _Precision = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Unlike set_Angle and set_LineWidth, this returns the old precision for every double
        /// argument, even one equal to the current value.
        /// </summary>
        private object set_Precision(object o)
        {
            if (o is double)
            {
                double oldValue = this._Precision;
                if (this._Precision != (double)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Precision", this._Precision, o);
                    this._Precision = (double)o;
                    this.OnPropertyReplaced(args);
                }
                return oldValue;
            }
            return null;
        }
        [OptionalField(VersionAdded = 2)]
        private double _PrecisionOfAngle;
        public double PrecisionOfAngle
        {
            get { return _PrecisionOfAngle; }
            set
            {
                if (_PrecisionOfAngle != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _PrecisionOfAngle, -1, Properties.Resources.Element_PrecisionOfAngle);
                    unitUndo.SetValue = set_PrecisionOfAngle;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
                    _PrecisionOfAngle = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Same rules as set_Precision. The previous value is returned for any double, and null for
        /// other types.
        /// </summary>
        private object set_PrecisionOfAngle(object o)
        {
            if (o is double)
            {
                double oldValue = this._PrecisionOfAngle;
                if (this._PrecisionOfAngle != (double)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("PrecisionOfAngle", this._PrecisionOfAngle, o);
                    this._PrecisionOfAngle = (double)o;
                    this.OnPropertyReplaced(args);
                }
                return oldValue;
            }
            return null;
        }
        /// <summary>
        /// Added in stream version 2. Curves from older streams load with the flag false.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private bool _IsClosed;//is the curve closed
        public bool IsClosed
        {
            get { return _IsClosed; }
            set
            {
                if (_IsClosed != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _IsClosed, -1, Properties.Resources.CurveDataLayer_IsClosed);
                    unitUndo.SetValue = set_IsClosed;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("IsClosed", _IsClosed, value);
                    _IsClosed = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        private object set_IsClosed(object o)
        {
            if (o is bool)
            {
                bool helpValue = this._IsClosed;
                if (this._IsClosed != (bool)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsClosed", this._IsClosed, o);
                    this._IsClosed = (bool)o;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        private Color _FillColor;//the color to fill the shape
        public Color FillColor
        {
            get { return _FillColor; }
            set
            {
                if (_FillColor != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _FillColor, -1, Properties.Resources.CurveDataLayer_SetFillColor);
                    unitUndo.SetValue = set_FillColor;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
                    _FillColor = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// This is the Color pattern. A boxed Color is applied only when it differs, the previous
        /// fill color is returned for any Color argument, and null is returned for anything else.
        /// </summary>
        private object set_FillColor(object value)
        {
            if (value is Color)
            {
                Color helpValue = this._FillColor;
                if (this._FillColor != (Color)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FillColor", this._FillColor, value);
                    this._FillColor = (Color)value;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        private string _FillMode;//the mode to draw the curve
        public string FillMode
        {
            get { return _FillMode; }
            set
            {
                if (_FillMode != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.SetSimple, UndoKind.SetSimple, _FillMode, -1, Properties.Resources.CurveDataLayer_SetFillMode);
                    unitUndo.SetValue = set_FillMode;

                    PropertyReplaceEventArgs propertyChangedArgs = new PropertyReplaceEventArgs("FillMode", _FillMode, value);
                    _FillMode = value;

                    OnPropertyReplaced(propertyChangedArgs);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }
        /// <summary>
        /// Null is admitted so a cleared mode can be restored. The previous mode is returned for
        /// any string or null argument. Any other type returns null and leaves the mode unchanged.
        /// </summary>
        private object set_FillMode(object value)
        {
            if (value == null || value is string)
            {
                string helpValue = this._FillMode;
                if (this._FillMode != (string)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FillMode", this._FillMode, value);
                    this._FillMode = (string)value;
                    this.OnPropertyReplaced(args);
                }
                return helpValue;
            }
            return null;
        }
        #endregion
    }
}
