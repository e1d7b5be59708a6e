/*
 * Stores a polygon layer's settings as serializable fields and makes each change undoable. The
 * settings cover geometry, line and fill style, text and font, and data-binding values. The
 * geometry includes the origin, radii, angle, side count and fillet radius. Each public setter
 * runs the same sequence. It ignores a value equal to the current one and records the old value in
 * a UnitUndo. It points that record at a private callback, assigns the new value, raises
 * OnPropertyReplaced and finally hands the record to OnBringUnitUndo. Each callback takes an
 * untyped value, checks its type and swaps it into the field. It returns the displaced value so
 * that value can be replayed in the opposite direction.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
using System.Drawing.Design;

using Fennerel;
using Fennerel.Undo;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable.Properties;

namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// The class is marked for binary serialization, so every instance field below is written with
    /// the layer. Fields without OptionalField must be present in any stream being read back.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public sealed class PolygonDataLayer : DataLayer
    {
        /// <summary>
        /// OptionalField lets a stream that lacks this field still deserialize. The field is then
        /// left null instead of causing an error.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private string _SQLCode;
        /// <summary>
        /// Setting a new value records an undo step. Assigning the same string again does nothing,
        /// because string != compares contents.
        /// </summary>
        public string SQLCode
        {
            get
            {
                return _SQLCode;
            }
            set
            {
                // The guard keeps repeated assignments of an equal value from raising events or
                // flooding the undo history.
                if (_SQLCode != value)
                {
                    // The record captures the value before assignment. Undo later passes that
                    // captured value to set_SQLCode.
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _SQLCode, -1, Resources.Element_SQLCode);
                    undo.SetValue = new SetValue(set_SQLCode);
                    // The event args are built before the field is overwritten, so they carry both
                    // the old and the new value.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
                    _SQLCode = value;
                    // Listeners are notified after the field already holds the new value, so
                    // reading SQLCode inside a handler gives the new text.
                    OnPropertyReplaced(e);
                    // The undo record is published last, only after the change has been applied
                    // and announced.
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Undo/redo callback. It swaps in the stored value and returns the previous one, so that
        /// value can serve as the next redo/undo payload. A non-string returns
        /// null without changing anything.
        /// </summary>
        private object set_SQLCode(object o)
        {
            // The null test comes first because "null is string" is false. Without it, undo could
            // never restore a null SQL text.
            if (o == null || o is string)
            {
                string rs = _SQLCode;
                if (_SQLCode != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
                    _SQLCode = (string)o;
                    OnPropertyReplaced(e);
                }
                // The old value is returned even when nothing changed. If the old value was null,
                // the caller receives null, which looks the same as a rejected argument.
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Serialized without OptionalField. A Size starts as width 0 and height 0 on a new layer.
        /// </summary>
        private Size _OriginSize;
        public Size OriginSize
        {
            get
            {
                return _OriginSize;
            }
            set
            {
                // Size compares its width and height, so (10,20) to (10,20) is no change, while
                // (10,20) to (20,10) records an undo step.
                if (_OriginSize != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _OriginSize, -1, Resources.PolygonDataLayer_OriginSize);
                    undo.SetValue = new SetValue(set_OriginSize);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// A null or boxed non-Size argument fails the type test and returns null without touching
        /// the field. A matching Size returns the previous size whether or not it differed.
        /// </summary>
        private object set_OriginSize(object value)
        {
            if (value is Size)
            {
                Size rs = _OriginSize;
                if (_OriginSize != (Size)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = (Size)value;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Holds an Alignment value. A new layer starts with the enum's zero value.
        /// </summary>
        private Alignment _TextAlignment;
        public Alignment TextAlignment
        {
            get
            {
                return _TextAlignment;
            }
            set
            {
                if (_TextAlignment != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _TextAlignment, -1, Resources.PolygonDataLayer_TextAlignment);
                    undo.SetValue = new SetValue(set_TextAlignment);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
                    _TextAlignment = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same swap rule as set_OriginSize. For example, the stored alignment is returned even if
        /// the argument equals it, and no event fires in that case.
        /// </summary>
        private object set_TextAlignment(object value)
        {
            if (value is Alignment)
            {
                Alignment rs = _TextAlignment;
                if (_TextAlignment != (Alignment)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
                    _TextAlignment = (Alignment)value;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// A stream without this field deserializes with the layer unlocked, since false is the
        /// default.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        bool _IsLocked;
        /// <summary>
        /// Only the flag is stored here, and nothing in this class reads it. Locking therefore has
        /// no effect inside this file.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return _IsLocked;
            }
            set
            {
                if (_IsLocked != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _IsLocked, -1, Resources.PolygonDataLayer_IsLocked);
                    undo.SetValue = new SetValue(set_IsLocked);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Given a bool, it returns the previous flag. set_IsLocked(false) while already false
        /// returns false and raises no event.
        /// </summary>
        private object set_IsLocked(object value)
        {
            if (value is bool)
            {
                bool rs = _IsLocked;
                if (_IsLocked != (bool)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = (bool)value;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Serialized along with the other fields, so the selection state is saved and restored
        /// with the layer.
        /// </summary>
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
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _IsSelected, -1, Resources.PolygonDataLayer_IsSelected);
                    undo.SetValue = new SetValue(set_IsSelected);
                    // IsSelected is the only setter in this class that sets Accessary on its undo
                    // record. All other records leave that flag at its default.
                    undo.Accessary = true;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Swaps a boxed bool and returns the previous selection state. Non-bool input returns null
        /// and leaves the field alone.
        /// </summary>
        private object set_IsSelected(object value)
        {
            if (value is bool)
            {
                bool rs = _IsSelected;
                if (_IsSelected != (bool)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = (bool)value;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Plain flag with a recorded undo. It starts false on a new layer.
        /// </summary>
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
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _IsBackground, -1, Resources.PolygonDataLayer_IsBackground);
                    // The fully qualified delegate name resolves to the same SetValue type the
                    // other setters use.
                    undo.SetValue = new Fennerel.Undo.SetValue(set_IsBackground);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
                    _IsBackground = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Returns the prior flag for any bool argument, even when no change occurs.
        /// </summary>
        private object set_IsBackground(object o)
        {
            if (o is bool)
            {
                bool rs = _IsBackground;
                if (_IsBackground != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);
                    _IsBackground = (bool)o;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// No range check is applied. Zero, negative or very large counts are stored and recorded
        /// exactly as given.
        /// </summary>
        int _SideCount;
        public int SideCount
        {
            get
            {
                return _SideCount;
            }
            set
            {
                if (_SideCount != value)
                {
                    // Like every setter here, the undo label comes from Resources, so the text
                    // shown for the step follows the resource culture.
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _SideCount, -1, Resources.PolygonDataLayer_SetSideCount);
                    undo.SetValue = new SetValue(set_SideCount);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SideCount", _SideCount, value);
                    _SideCount = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Only a boxed int passes the type test. A boxed long or short holding the same number
        /// returns null and changes nothing.
        /// </summary>
        private object set_SideCount(object value)
        {
            if (value is int)
            {
                // Unboxing once into v lets the comparison and the assignment use the same typed
                // value.
                int v = (int)value;
                int rs = _SideCount;
                if (_SideCount != v)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SideCount", _SideCount, value);
                    _SideCount = v;
                    OnPropertyReplaced(e);
                }
                // For example, with _SideCount 6, set_SideCount(8) stores 8 and returns 6. A later
                // set_SideCount(6) stores 6 and returns 8.
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// 是否是正多边形
        /// </summary>
        bool _IsRegularPolygon;
        /// <summary>
        /// 是否是正多边形
        /// </summary>
        public bool IsRegularPolygon
        {
            // The flag is stored separately from SideCount, and neither value is adjusted when the
            // other one changes.
            get
            {
                return _IsRegularPolygon;
            }
            set
            {
                // Toggling records an undo step. Assigning the current value again records
                // nothing.
                if (_IsRegularPolygon != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _IsRegularPolygon, -1, Resources.PolygonDataLayer_SetIsRegularPolygon);
                    undo.SetValue = new SetValue(set_IsRegularPolygon);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsRegularPolygon", _IsRegularPolygon, value);
                    _IsRegularPolygon = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Returns the previous flag for any bool argument. If the flag is unchanged, no event
        /// fires.
        /// </summary>
        private object set_IsRegularPolygon(object value)
        {
            if (value is bool)
            {
                bool v = (bool)value;
                bool rs = _IsRegularPolygon;
                if (_IsRegularPolygon != v)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsRegularPolygon", _IsRegularPolygon, value);
                    _IsRegularPolygon = v;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// A new layer starts with default(Color), which is Color.Empty.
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
                // Color comparison goes beyond the ARGB channels. A named color and an unnamed
                // color with the same ARGB value count as different, so switching between them
                // records an undo step.
                if (_FontColor != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _FontColor, -1, Resources.PolygonDataLayer_FontColor);
                    undo.SetValue = new SetValue(set_FontColor);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                    _FontColor = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Color equality compares the four ARGB channels.
        /// </summary>
        private object set_FontColor(object value)
        {
            // A null argument fails the Color type test, so undo can never blank this field
            // through the callback.
            if (value is Color)
            {
                Color rs = _FontColor;
                if (_FontColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                    _FontColor = (Color)value;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Only the flag is stored here. No font sizing happens in this class.
        /// </summary>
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
                    // The undo label is taken from the resource key exactly as written. Changing
                    // that key changes the text shown for this step.
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _AutoAdjectFontSize, -1, Resources.BarcodeDataLayer_AutoAdjectFontSize);
                    undo.SetValue = new SetValue(set_AutoAdjectFontSize);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, value);
                    _AutoAdjectFontSize = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Returns the previous flag for a bool argument, and null for anything else.
        /// </summary>
        private object set_AutoAdjectFontSize(object o)
        {
            if (o is bool)
            {
                bool rs = _AutoAdjectFontSize;
                if (_AutoAdjectFontSize != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, o);
                    _AutoAdjectFontSize = (bool)o;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Starts null on a new layer, and the Font object is serialized with the layer.
        /// </summary>
        Font _Font;
        public Font Font
        {
            get
            {
                return _Font;
            }
            set
            {
                // Font's != compares values. A new Font instance with identical settings counts
                // as no change and produces no undo record.
                if (_Font != value)
                {
                    // The record holds a reference to the previous Font object, which may be null
                    // for a fresh layer.
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _Font, -1, Resources.PolygonDataLayer_Font);
                    undo.SetValue = new SetValue(set_Font);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);
                    _Font = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Non-null Font arguments only. A null argument fails the type test, returns null and
        /// leaves the current font in place.
        /// </summary>
        private object set_Font(object value)
        {
            if (value is Font)
            {
                // The previous font reference is returned unchanged, so a redo or undo can put the
                // same instance back.
                Font rs = _Font;
                if (_Font != (Font)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);
                    _Font = (Font)value;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Outline color. It starts as Color.Empty, like the other colors here.
        /// </summary>
        Color _StrokeColor;
        public Color StrokeColor
        {
            get
            {
                return _StrokeColor;
            }
            set
            {
                if (_StrokeColor != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _StrokeColor, -1, Resources.PolygonDataLayer_SetStrokeColor);
                    // The fully qualified delegate name is the same SetValue type used by the
                    // other setters.
                    undo.SetValue = new Fennerel.Undo.SetValue(set_StrokeColor);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
                    _StrokeColor = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Returns the previous outline color for any Color argument. Non-Color input returns null.
        /// </summary>
        private object set_StrokeColor(object value)
        {
            if (value is Color)
            {
                Color rs = _StrokeColor;
                if (_StrokeColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
                    _StrokeColor = (Color)value;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Interior color. It starts as Color.Empty on a new layer.
        /// </summary>
        Color _FillColor;
        public Color FillColor
        {
            get
            {
                return _FillColor;
            }
            set
            {
                // Color comparison includes the name state, so reassigning an equal ARGB value
                // under a different name still records a step.
                if (_FillColor != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _FillColor, -1, Resources.PolygonDataLayer_SetFillColor);
                    undo.SetValue = new SetValue(set_FillColor);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
                    _FillColor = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same swap rule as set_StrokeColor, applied to the interior color.
        /// </summary>
        private object set_FillColor(object value)
        {
            if (value is Color)
            {
                Color rs = _FillColor;
                if (_FillColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
                    _FillColor = (Color)value;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Starts null. Text may be null, empty or any string, and no trimming or checks are
        /// applied.
        /// </summary>
        string _Text;
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                // String != compares contents. Null to "" counts as a change and is recorded,
                // while "" to "" is not.
                if (_Text != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _Text, -1, Resources.PolygonDataLayer_SetText);
                    undo.SetValue = new SetValue(set_Text);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", _Text, value);
                    _Text = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Unlike most callbacks, this returns null both for a non-string and when the value is
        /// unchanged. The old text is returned only when an actual swap happens.
        /// </summary>
        private object set_Text(object o)
        {
            // "as string" makes v null for a null argument and also for a non-string, so the next
            // line must tell those two cases apart.
            string v = o as string;
            // The null check on o keeps a non-string from clearing the text. set_Text(5) fails
            // this test, while set_Text(null) with _Text "abc" passes.
            if ((o == null || v != null) && _Text != v)
            {
                string rs = _Text;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", _Text, v);
                _Text = v;
                OnPropertyReplaced(e);
                // Returns the displaced text only on a real swap. With _Text "a", set_Text("b")
                // returns "a", and a second set_Text("b") returns null.
                return rs;
            }
            return null;
        }
        /// <summary>
        /// Every other field keeps its language default. Strings and Font start null, numbers start
        /// at zero, flags start false and colors start as Color.Empty.
        /// </summary>
        public PolygonDataLayer()
            : base()
        {
            // The layer's display name comes from Resources, so it follows the resource culture
            // when the layer is created.
            base.Name = Resources.PolygonDataLayer;
            // A fixed identifier string shared by every instance of this class.
            base.ID = "Polygon";
        }
        /// <summary>
        /// Integer position. It starts at (0,0) on a new layer.
        /// </summary>
        Point _Origin;
        public Point Origin
        {
            get
            {
                return _Origin;
            }
            set
            {
                // Point compares X and Y, so moving from (3,4) to (3,4) records nothing.
                if (_Origin != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _Origin, -1, Resources.PolygonDataLayer_SetOrigin);
                    undo.SetValue = new SetValue(set_Origin);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Origin", _Origin, value);
                    _Origin = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Unlike set_OriginSize, this returns a value only when the point really changes. An equal
        /// point or a non-Point argument both return null.
        /// </summary>
        private object set_Origin(object o)
        {
            if (o is Point)
            {
                Point p = (Point)o;
                // The comparison and assignment use the unboxed copy p. The event args also carry
                // p, not the boxed argument.
                if (_Origin != p)
                {
                    Point rs = _Origin;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Origin", _Origin, p);
                    _Origin = p;
                    OnPropertyReplaced(e);
                    return rs;
                }
            }
            // Reached both for a rejected type and for an unchanged point, so a null result alone
            // cannot tell these apart.
            return null;
        }
        /// <summary>
        /// No range check is applied, so negative or zero radii are stored as given.
        /// </summary>
        double _LongAxesRadii;
        public double LongAxesRadii
        {
            get
            {
                return _LongAxesRadii;
            }
            set
            {
                // Double != is true whenever either side is NaN. Assigning NaN records an undo
                // step even if the field is already NaN.
                if (_LongAxesRadii != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _LongAxesRadii, -1, Resources.PolygonDataLayer_SetLongAxesRadii);
                    undo.SetValue = new SetValue(set_LongAxesRadii);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LongAxesRadii", _LongAxesRadii, value);
                    _LongAxesRadii = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Only a boxed double is accepted. A boxed int or float such as 5 or 5f returns null and
        /// leaves the radius unchanged.
        /// </summary>
        private object set_LongAxesRadii(object o)
        {
            if (o is double)
            {
                double d = (double)o;
                // Exact floating-point comparison is used, so 0.1 + 0.2 counts as different from
                // 0.3 and causes a swap.
                if (_LongAxesRadii != d)
                {
                    double rs = _LongAxesRadii;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LongAxesRadii", _LongAxesRadii, d);
                    _LongAxesRadii = d;
                    OnPropertyReplaced(e);
                    return rs;
                }
            }
            return null;
        }
        /// <summary>
        /// Stored as a raw double with no wrapping or unit conversion. For example, 370 stays 370.
        /// </summary>
        double _Angle;
        public double Angle
        {
            get
            {
                return _Angle;
            }
            set
            {
                // Worked example: setting 45 with _Angle at 0 records 0, assigns 45 and raises an
                // event whose args hold 0 and 45.
                if (_Angle != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _Angle, -1, Resources.PolygonDataLayer_SetAngle);
                    undo.SetValue = new SetValue(set_Angle);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Angle", _Angle, value);
                    _Angle = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Continuing that example, undo calls set_Angle(0). _Angle 45 differs from 0, so 0 is
        /// stored and 45 is returned for redo.
        /// </summary>
        private object set_Angle(object o)
        {
            if (o is double)
            {
                double d = (double)o;
                if (_Angle != d)
                {
                    double rs = _Angle;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Angle", _Angle, d);
                    _Angle = d;
                    OnPropertyReplaced(e);
                    return rs;
                }
            }
            return null;
        }
        /// <summary>
        /// Second radius, kept independent of LongAxesRadii. The class does not check which of the
        /// two is larger.
        /// </summary>
        double _ShortAxesRadii;
        public double ShortAxesRadii
        {
            get
            {
                return _ShortAxesRadii;
            }
            set
            {
                // Same NaN behavior as the other double setters. A NaN assignment is never treated
                // as equal.
                if (_ShortAxesRadii != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _ShortAxesRadii, -1, Resources.PolygonDataLayer_SetShortAxesRadii);
                    undo.SetValue = new SetValue(set_ShortAxesRadii);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ShortAxesRadii", _ShortAxesRadii, value);
                    _ShortAxesRadii = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Returns the old radius only on a real change. Otherwise, including for non-double input,
        /// it returns null.
        /// </summary>
        private object set_ShortAxesRadii(object o)
        {
            if (o is double)
            {
                double d = (double)o;
                if (_ShortAxesRadii != d)
                {
                    double rs = _ShortAxesRadii;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ShortAxesRadii", _ShortAxesRadii, d);
                    _ShortAxesRadii = d;
                    OnPropertyReplaced(e);
                    return rs;
                }
            }
            return null;
        }
        /// <summary>
        /// Stored as a double with no lower bound, so negative widths are accepted.
        /// </summary>
        double _LineWidth;
        public double LineWidth
        {
            get
            {
                return _LineWidth;
            }
            set
            {
                // Assigning the current width again records no undo step.
                if (_LineWidth != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _LineWidth, -1, Resources.PolygonDataLayer_SetLineWidth);
                    undo.SetValue = new SetValue(set_LineWidth);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineWidth", _LineWidth, value);
                    _LineWidth = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Boxed int or float arguments fail the double type test and return null without any
        /// change.
        /// </summary>
        private object set_LineWidth(object o)
        {
            if (o is double)
            {
                double d = (double)o;
                if (_LineWidth != d)
                {
                    double rs = _LineWidth;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineWidth", _LineWidth, d);
                    _LineWidth = d;
                    OnPropertyReplaced(e);
                    return rs;
                }
            }
            return null;
        }
        /// <summary>
        /// An unconstrained int. Any value, including negatives, is stored as given.
        /// </summary>
        int _LineType;
        public int LineType
        {
            get
            {
                return _LineType;
            }
            set
            {
                // Each distinct new value produces one undo record.
                if (_LineType != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _LineType, -1, Resources.PolygonDataLayer_SetLineType);
                    undo.SetValue = new SetValue(set_LineType);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineType", _LineType, value);
                    _LineType = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Returns the previous line type only when it actually changes. An equal value returns
        /// null.
        /// </summary>
        private object set_LineType(object o)
        {
            if (o is int)
            {
                int d = (int)o;
                if (_LineType != d)
                {
                    int rs = _LineType;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineType", _LineType, d);
                    _LineType = d;
                    OnPropertyReplaced(e);
                    return rs;
                }
            }
            return null;
        }
        /// <summary>
        /// Starts null. The name is stored as given, with no lookup or validation in this class.
        /// </summary>
        string _DataSourceName;
        public string DataSourceName
        {
            get
            {
                return _DataSourceName;
            }
            set
            {
                // String content comparison decides whether an undo step is recorded.
                if (_DataSourceName != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _DataSourceName, -1, Resources.ElementDataLayer_SetDataSourceName);
                    undo.SetValue = new SetValue(set_DataSourceName);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
                    _DataSourceName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// This accepts null, since "as string" maps non-strings to
        /// null. Undo can therefore restore a null name, and passing any non-string clears the
        /// field.
        /// </summary>
        private object set_DataSourceName(object o)
        {
            // No null or type test on o, so any non-string argument is treated exactly like null.
            string v = o as string;
            if (_DataSourceName != v)
            {
                string rs = _DataSourceName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, v);
                _DataSourceName = v;
                OnPropertyReplaced(e);
                return rs;
            }
            return null;
        }
        /// <summary>
        /// Starts null and is stored without validation.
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
                    // The undo label uses an ElementDataLayer resource key rather than a
                    // PolygonDataLayer one.
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _BindingName, -1, Resources.ElementDataLayer_SetBindingName);
                    undo.SetValue = new SetValue(set_BindingName);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
                    _BindingName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same rule as set_DataSourceName. Any non-string becomes null, and the old value is
        /// returned only when the field changes.
        /// </summary>
        private object set_BindingName(object o)
        {
            string v = o as string;
            // With _BindingName null, set_BindingName(null) returns null without raising an event.
            if (_BindingName != v)
            {
                string rs = _BindingName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, v);
                _BindingName = v;
                OnPropertyReplaced(e);
                return rs;
            }
            return null;
        }
        /// <summary>
        /// Flag stored with the layer, starting false. Nothing in this class reads it.
        /// </summary>
        bool _FillDataValid;
        public bool FillDataValid
        {
            get
            {
                return _FillDataValid;
            }
            set
            {
                // Toggling records one undo step per change.
                if (_FillDataValid != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _FillDataValid, -1, Resources.ElementDataLayer_FillDataValid);
                    undo.SetValue = new SetValue(set_FillDataValid);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
                    _FillDataValid = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Returns the previous flag for a bool argument, even when it is unchanged.
        /// </summary>
        private object set_FillDataValid(object o)
        {
            if (o is bool)
            {
                bool rs = _FillDataValid;
                if (_FillDataValid != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);
                    _FillDataValid = (bool)o;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Format text stored as given. A stream without this field leaves it null.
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
                // Null and empty string count as different, so switching between them records a
                // step.
                if (_DataFormat != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _DataFormat, -1, Resources.DataElementDataLayer_DataFormat);
                    undo.SetValue = new SetValue(set_DataFormat);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, value);
                    _DataFormat = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Accepts null explicitly, because the type test alone would reject it. Other non-strings
        /// return null with no change.
        /// </summary>
        private object set_DataFormat(object o)
        {
            // For example, set_DataFormat(null) with _DataFormat "0.00" clears the field and
            // returns "0.00".
            if (o == null || o is string)
            {
                string rs = _DataFormat;
                if (_DataFormat != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, o);
                    _DataFormat = (string)o;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Stored as given. A stream without this field leaves it null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _DataSourceType;
        public string DataSourceType
        {
            get
            {
                return _DataSourceType;
            }
            set
            {
                // Only a change in content records an undo step.
                if (_DataSourceType != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _DataSourceType, -1, Resources.DataElementDataLayer_DataSourceType);
                    undo.SetValue = new SetValue(set_DataSourceType);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
                    _DataSourceType = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Returns the old value for any string argument. Non-strings return null
        /// and change nothing.
        /// </summary>
        private object set_DataSourceType(object o)
        {
            // The explicit null test lets undo restore a null type when the recorded old value was
            // null.
            if (o == null || o is string)
            {
                string rs = _DataSourceType;
                if (_DataSourceType != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
                    _DataSourceType = (string)o;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// The connection text is serialized with the layer along with the other fields, with no
        /// masking applied here. A stream without this field leaves it null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _ConnectionString;
        public string ConnectionString
        {
            get
            {
                return _ConnectionString;
            }
            set
            {
                // The old connection string is kept in the undo record so the step can be
                // reversed.
                if (_ConnectionString != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _ConnectionString, -1, Resources.DataElementDataLayer_ConnectionString);
                    undo.SetValue = new SetValue(set_ConnectionString);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
                    _ConnectionString = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same null-or-string rule as set_DataSourceType. It returns the previous string even when
        /// nothing changed.
        /// </summary>
        private object set_ConnectionString(object o)
        {
            if (o == null || o is string)
            {
                string rs = _ConnectionString;
                if (_ConnectionString != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
                    _ConnectionString = (string)o;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Stored as given. A stream without this field leaves it null.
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
                // Assigning the same name again records nothing.
                if (_TableName != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _TableName, -1, Resources.DataSource_TableName);
                    undo.SetValue = new SetValue(set_TableName);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, value);
                    _TableName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// For example, with _TableName "T1", set_TableName("T1") returns "T1" and raises no event.
        /// </summary>
        private object set_TableName(object o)
        {
            if (o == null || o is string)
            {
                string rs = _TableName;
                if (_TableName != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, o);
                    _TableName = (string)o;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// A stream without this field deserializes it as 0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        double _Precision;
        public double Precision
        {
            get
            {
                return _Precision;
            }
            set
            {
                // Exact double comparison, so NaN assignments always pass this guard.
                if (_Precision != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _Precision, -1, Resources.Element_Precision);
                    undo.SetValue = new SetValue(set_Precision);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, value);
                    _Precision = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Only boxed doubles pass. Unlike the double callbacks above, it returns the old value
        /// even when the value is unchanged.
        /// </summary>
        private object set_Precision(object o)
        {
            if (o is double)
            {
                double rs = _Precision;
                // Comparing the unboxed argument directly keeps the behavior the same as the
                // setter's guard.
                if (_Precision != (double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, o);
                    _Precision = (double)o;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// A stream without this field deserializes it as 0.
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
                // Each distinct value records one undo step with the previous value.
                if (_PrecisionOfAngle != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _PrecisionOfAngle, -1, Resources.Element_PrecisionOfAngle);
                    undo.SetValue = new SetValue(set_PrecisionOfAngle);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
                    _PrecisionOfAngle = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Returns the previous value for any double argument, and null for other types.
        /// </summary>
        private object set_PrecisionOfAngle(object o)
        {
            if (o is double)
            {
                double rs = _PrecisionOfAngle;
                if (_PrecisionOfAngle != (double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
                    _PrecisionOfAngle = (double)o;
                    OnPropertyReplaced(e);
                }
                return rs;
            }
            else
                return null;
        }
        /// <summary>
        /// Marked with a later VersionAdded than the data-binding fields. A stream without it
        /// leaves the radius at 0.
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
                // No range check is applied, so negative radii are stored as given.
                if (_FilletRadius != value)
                {
                    UnitUndo undo = new UnitUndo(UndoKind.Serializable, UndoKind.Serializable, _FilletRadius, -1, Resources.Element_FilletRadius);
                    undo.SetValue = new SetValue(set_FilletRadius);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FilletRadius", _FilletRadius, value);
                    _FilletRadius = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Swaps in a double and returns the prior radius. Non-double input returns null and
        /// changes nothing.
        /// </summary>
        private object set_FilletRadius(object o)
        {
            if (o is double)
            {
                double rs = _FilletRadius;
                if (_FilletRadius != (double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FilletRadius", _FilletRadius, o);
                    _FilletRadius = (double)o;
                    OnPropertyReplaced(e);
                }
                // Returned even when the argument equals the current radius, so the caller gets
                // the same value back.
                return rs;
            }
            else
                return null;
        }
    }
}
