/*
 * Holds the state of a QR code element: its sizes, colors, anchor and side vectors, zoom, the
 * strings it carries, its encoding settings and its data-source settings. Every edit goes through
 * the undo system. Each public setter ignores an equal value. Otherwise it records the old value
 * in a UnitUndo wired to a private set_ callback, stores the new value, calls OnPropertyReplaced
 * and then passes the UnitUndo to OnBringUnitUndo. The callbacks take an object, apply it without
 * creating another UnitUndo, call the same notification and return the value they displaced, or
 * null.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;
using Fennerel.Undo;
using Fennerel.DataLayers;

namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// 用于表示QRCode对象。
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public sealed class QRCodeDataLayer : DataLayer
    {

        /// <summary>
        /// 获取或设置QRCode控件的固定大小。
        /// </summary>
        public Size FixedSize
        {
            get
            {
                return _FixedSize;
            }
            set
            {
                // The equality test keeps a no-op assignment from producing a UnitUndo or a change
                // notification. Assigning the size already stored returns at once and leaves the
                // undo history untouched.
                if (_FixedSize != value)
                {
                    // The UnitUndo is built while _FixedSize still holds the old size, so it
                    // captures the value an undo has to put back. The resource text passed with it
                    // is specific to this property.
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _FixedSize,
                        -1, Properties.Resources.QRCodeDataLayer_FixedSize);
                    // Hooking set_FixedSize as the SetValue handler lets the undo machinery
                    // reapply a size later. It must go through the callback and not this setter,
                    // because the setter would call OnBringUnitUndo and emit a new UnitUndo on
                    // every replay.
                    unitUndo.SetValue += new SetValue(set_FixedSize);
                    // The args are built before the assignment, so they carry the old size and the
                    // new one side by side.
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FixedSize", _FixedSize, value);
                    // The assignment comes before OnPropertyReplaced, so any handler that reads
                    // FixedSize during the notification sees the new size.
                    _FixedSize = value;
                    OnPropertyReplaced(args);
                    // OnBringUnitUndo comes last, after the field and the notification already
                    // agree. The recorded step leaves the layer only once the change is complete.
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Applies a boxed Size without recording undo. For any Size argument it returns the size
        /// held before the call, even if nothing changed, and for any other argument it returns
        /// null. Example: with 100×50 stored, passing 120×50 stores it, notifies and returns
        /// 100×50. Passing 100×50 returns 100×50 with no notification.
        /// </summary>
        private object set_FixedSize(object value)
        {
            Size result;
            if (value is Size)
            {
                // The previous size is saved before any change, so what comes back is always the
                // displaced value and never the new one.
                result = _FixedSize;
                if (_FixedSize != (Size)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FixedSize", _FixedSize, value);
                    _FixedSize = (Size)value;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            // Null here means the argument was not a Size. The field stays as it was and no
            // notification is made.
            return null;
        }

        /// <summary>
        /// 獲取或設置QRCode控件是否采用固定大小。
        /// </summary>
        public bool IsFixedSize
        {
            get
            {
                return _IsFixedSize;
            }
            set
            {
                // Same order as FixedSize. Compare, capture the old flag in the UnitUndo, build
                // the args, assign, notify, then pass the step out.
                if (_IsFixedSize != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _IsFixedSize,
                        -1, Properties.Resources.QRCodeDataLayer_IsFixedSize);
                    unitUndo.SetValue += new SetValue(set_IsFixedSize);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsFixedSize", _IsFixedSize, value);
                    _IsFixedSize = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Boolean version of set_FixedSize. Example: with _IsFixedSize false, passing true flips
        /// it, notifies and returns false. Passing false returns false silently, and a non-bool
        /// returns null.
        /// </summary>
        private object set_IsFixedSize(object value)
        {
            bool result;
            if (value is bool)
            {
                result = _IsFixedSize;
                if (_IsFixedSize != (bool)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsFixedSize", _IsFixedSize, value);
                    _IsFixedSize = (bool)value;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Holds the SQLCode string through the same undo-recording setter as the other properties.
        /// Its UnitUndo is labelled with the shared Element_SQLCode resource rather than a
        /// QRCodeDataLayer one.
        /// </summary>
        public string SQLCode
        {
            get
            {
                return _SQLCode;
            }
            set
            {
                // String != compares contents, so an equal string from another instance records
                // nothing. Null and the empty string differ, so changing null to "" does record a
                // step.
                if (_SQLCode != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _SQLCode,
                        -1, Properties.Resources.Element_SQLCode);
                    unitUndo.SetValue += new SetValue(set_SQLCode);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
                    _SQLCode = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Undo and redo callback for SQLCode.
        /// </summary>
        private object set_SQLCode(object o)
        {
            // Null needs its own test because `o is string` is false for null. Without it, undo
            // could not restore an unset SQLCode.
            if (o == null || o is string)
            {
                string result = _SQLCode;
                // The cast cannot throw here because o is either null or a string, and casting
                // null to string yields null.
                if (_SQLCode != (string)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("SQLCode", _SQLCode,
                        (string)o);
                    _SQLCode = (string)o;
                    OnPropertyReplaced(args);
                }
                // The old text is returned even when unchanged. A null result therefore comes back
                // both when the old value was null and when the argument was not a string.
                return result;
            }
            return null;
        }

        /// <summary>
        /// The formatter calls this before it fills any fields. With an empty body, fields absent
        /// from the stream keep their default values, because field initializers and the
        /// constructor do not run during deserialization.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(System.Runtime.Serialization.StreamingContext context)
        {

        }

        /// <summary>
        /// 获取或设置用于数据填充的QRCode表达式。
        /// </summary>
        public string RuleString
        {
            get
            {
                return _RuleString;
            }
            set
            {
                // Same guard and ordering as the other setters. The callback it wires in follows
                // the return contract described on set_RuleString rather than the one of
                // set_SQLCode.
                if (_RuleString != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _RuleString,
                        -1, Properties.Resources.QRCodeDataLayer_SetRuleString);
                    unitUndo.SetValue += new SetValue(set_RuleString);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("RuleString", _RuleString, value);
                    _RuleString = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Undo and redo callback for RuleString. Unlike the bool and Size callbacks, this one
        /// returns null both for a non-string argument and when the value is unchanged. It
        /// returns the old string only when a change actually happened.
        /// </summary>
        private object set_RuleString(object o)
        {
            // `as` turns a non-string into null, which is why the test below also looks at o
            // itself: a real null passes, and a rejected object does not.
            string value = o as string;
            // Worked case: with "A" stored, passing "B" stores "B" and returns "A". Passing 5
            // leaves value null while o is non-null, so the first clause fails and nothing
            // changes. Passing null stores null and returns "A".
            if ((o == null || value != null) && _RuleString != value)
            {
                string result = _RuleString;
                PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("RuleString", _RuleString, value);
                _RuleString = value;
                OnPropertyReplaced(args);
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置用于基础填充的QRCode表达式。
        /// </summary>
        public string BaseString
        {
            get
            {
                return _BaseString;
            }
            set
            {
                // Same pattern as RuleString, with its own resource label and its own callback, so
                // undoing one of the two strings never touches the other.
                if (_BaseString != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _BaseString,
                        -1, Properties.Resources.QRCodeDataLayer_SetBaseString);
                    unitUndo.SetValue += new SetValue(set_BaseString);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BaseString", _BaseString, value);
                    _BaseString = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Undo and redo callback for BaseString. It has the same contract as set_RuleString: it
        /// returns the replaced string only on a real change, and null otherwise.
        /// </summary>
        private object set_BaseString(object o)
        {
            string value = o as string;
            // With _BaseString null, passing "x" stores it and returns null. That is the same
            // result an unchanged or rejected argument gives, so callers cannot tell these apart
            // by the return value.
            if ((o == null || value != null) && _BaseString != value)
            {
                string result = _BaseString;
                PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BaseString", _BaseString, value);
                _BaseString = value;
                OnPropertyReplaced(args);
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置QRCode控件是否锁定不可被用户编辑。
        /// </summary>
        public bool IsLocked
        {
            get
            {
                return _IsLocked;
            }
            set
            {
                // Same compare, record, assign, notify order. Flipping the lock twice produces two
                // separate UnitUndo steps, one for each real change.
                if (_IsLocked != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _IsLocked,
                        -1, Properties.Resources.QRCodeDataLayer_IsLocked);
                    unitUndo.SetValue += new SetValue(set_IsLocked);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Returns the prior lock flag for any bool argument, changed or not, and null for anything
        /// else.
        /// </summary>
        private object set_IsLocked(object value)
        {
            bool result;
            if (value is bool)
            {
                result = _IsLocked;
                if (_IsLocked != (bool)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = (bool)value;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置QRCode控件是否被选中。
        /// </summary>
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
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _IsSelected,
                        -1, Properties.Resources.QRCodeDataLayer_IsSelected);
                    unitUndo.SetValue += new SetValue(set_IsSelected);
                    // IsSelected is the only property in this class that sets Accessary on its
                    // UnitUndo. Every other setter leaves that flag at whatever UnitUndo starts
                    // with.
                    unitUndo.Accessary = true;
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// No UnitUndo is created here, so replaying a selection change sets no Accessary flag. It
        /// only flips the field and notifies.
        /// </summary>
        private object set_IsSelected(object value)
        {
            bool result;
            if (value is bool)
            {
                result = _IsSelected;
                if (_IsSelected != (bool)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = (bool)value;
                    OnPropertyReplaced(args);
                }
                return result;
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
                // The flag follows the common setter pattern: no step for an equal value,
                // otherwise record, assign, notify, then hand out the step.
                if (_IsBackground != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _IsBackground,
                        -1, Properties.Resources.QRCodeDataLayer_IsBackground);
                    unitUndo.SetValue += new SetValue(set_IsBackground);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
                    _IsBackground = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Same contract as set_IsLocked. The args receive the boxed argument o as the new value
        /// rather than an unboxed bool.
        /// </summary>
        private object set_IsBackground(object o)
        {
            if (o is bool)
            {
                bool result = _IsBackground;
                if (_IsBackground != (bool)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);
                    _IsBackground = (bool)o;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置QRCode控件的原始大小。
        /// </summary>
        public Size OriginSize
        {
            get
            {
                return _OriginSize;
            }
            set
            {
                // The comparison uses Size's != operator, so a size counts as unchanged exactly
                // when that operator says the two are equal.
                if (_OriginSize != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _OriginSize,
                        -1, Properties.Resources.QRCodeDataLayer_OriginSize);
                    unitUndo.SetValue += new SetValue(set_OriginSize);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Mirror of set_FixedSize for _OriginSize. The two sizes are separate fields, and nothing
        /// in this class keeps them in step.
        /// </summary>
        private object set_OriginSize(object value)
        {
            Size result;
            if (value is Size)
            {
                result = _OriginSize;
                if (_OriginSize != (Size)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = (Size)value;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置QRCode控件的背景色。
        /// </summary>
        public Color BackgroundColor
        {
            get
            {
                return _BackgroundColor;
            }
            set
            {
                // The comparison relies on Color's own != operator to decide whether the change is
                // real.
                if (_BackgroundColor != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _BackgroundColor,
                        -1, Properties.Resources.QRCodeDataLayer_SetFillColor);
                    unitUndo.SetValue += new SetValue(set_BackgroundColor);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BackgroundColor", _BackgroundColor, value);
                    _BackgroundColor = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Returns the prior background color for any Color argument and null otherwise. With the
        /// same color passed, no notification is made, but the color still comes back.
        /// </summary>
        private object set_BackgroundColor(object value)
        {
            Color result;
            if (value is Color)
            {
                result = _BackgroundColor;
                if (_BackgroundColor != (Color)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BackgroundColor", _BackgroundColor, value);
                    _BackgroundColor = (Color)value;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置QRCode控件的前景色。
        /// </summary>
        public Color ForegroundColor
        {
            get
            {
                return _ForegroundColor;
            }
            set
            {
                // Independent of BackgroundColor: changing one color records a step and notifies
                // only for its own property name.
                if (_ForegroundColor != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _ForegroundColor,
                        -1, Properties.Resources.QRCodeDataLayer_SetFillColor);
                    unitUndo.SetValue += new SetValue(set_ForegroundColor);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ForegroundColor", _ForegroundColor, value);
                    _ForegroundColor = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Same contract as set_BackgroundColor, applied to _ForegroundColor.
        /// </summary>
        private object set_ForegroundColor(object value)
        {
            Color result;
            if (value is Color)
            {
                result = _ForegroundColor;
                if (_ForegroundColor != (Color)value)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ForegroundColor", _ForegroundColor, value);
                    _ForegroundColor = (Color)value;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置QRCode控件表示的字符串。
        /// </summary>
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                // As with the other strings, "" and null count as different values here, so
                // clearing Code to either one from the other records a step.
                if (_Code != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _Code,
                        -1, Properties.Resources.QRCodeDataLayer_SetCode);
                    unitUndo.SetValue += new SetValue(set_Code);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Code", _Code, value);
                    _Code = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Undo and redo callback for Code. It returns the replaced string only on a real change. A
        /// non-string argument or an equal string yields null and leaves Code
        /// untouched.
        /// </summary>
        private object set_Code(object o)
        {
            // Together with the o == null test below, `as` separates a real null, which is
            // applied, from a non-string argument, which is refused.
            string value = o as string;
            if ((o == null || value != null) && _Code != value)
            {
                string result = _Code;
                PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Code", _Code, value);
                _Code = value;
                OnPropertyReplaced(args);
                return result;
            }
            return null;
        }

        /// <summary>
        /// 初始化一个QRCode实例。
        /// </summary>
        public QRCodeDataLayer()
        {
            // Only the name and ID are set here, so every other field starts at its default or at
            // the initializer below. During formatter deserialization this constructor does not
            // run, and Name and ID come from the stream instead.
            Name = Fennerel.DataLayers.Lable.Properties.Resources.QRCodeDataLayer;
            ID = "QRCode";
        }

        /// <summary>
        /// 获取或设置QRCode控件的起始锚点坐标。
        /// </summary>
        public Point AnchorPoint
        {
            get
            {
                return _AnchorPoint;
            }
            set
            {
                // Same guard and ordering. The old point is captured before the assignment so undo
                // can put it back.
                if (_AnchorPoint != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _AnchorPoint,
                        -1, Properties.Resources.QRCodeDataLayer_SetAnchor);
                    unitUndo.SetValue += new SetValue(set_AnchorPoint);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, value);
                    _AnchorPoint = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Unlike the Size and bool callbacks, this returns the old point only when the point
        /// actually changes. An equal point and a non-Point argument both return null. Example:
        /// with the anchor at (0,0), passing (10,5) stores it and returns (0,0).
        /// </summary>
        private object set_AnchorPoint(object o)
        {
            if (o is Point)
            {
                // The argument is unboxed once, and that value is reused for the comparison, the
                // args and the assignment.
                Point Value = (Point)o;
                if (_AnchorPoint != Value)
                {
                    Point result = _AnchorPoint;
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, Value);
                    _AnchorPoint = Value;
                    OnPropertyReplaced(args);
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取或设置QRCode控件的第一个方向轴向量。
        /// </summary>
        public Vector Side0
        {
            get
            {
                return _Side0;
            }
            set
            {
                // Same pattern for the first side vector, compared with Vector's != operator.
                if (_Side0 != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _Side0,
                        -1, Properties.Resources.QRCodeDataLayer_SetSide0);
                    unitUndo.SetValue += new SetValue(set_Side0);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Side0", _Side0, value);
                    _Side0 = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Same contract as set_AnchorPoint for _Side0: the old vector comes back only on a real
        /// change, otherwise null.
        /// </summary>
        private object set_Side0(object o)
        {
            if (o is Vector)
            {
                Vector Value = (Vector)o;
                if (_Side0 != Value)
                {
                    Vector result = _Side0;
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Side0", _Side0, Value);
                    _Side0 = Value;
                    OnPropertyReplaced(args);
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取或设置QRCode控件的第二个方向轴向量。
        /// </summary>
        public Vector Side1
        {
            get
            {
                return _Side1;
            }
            set
            {
                // Side1 is recorded and undone separately from Side0 and AnchorPoint, so each of
                // the three can change alone.
                if (_Side1 != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _Side1,
                        -1, Properties.Resources.QRCodeDataLayer_SetSide1);
                    unitUndo.SetValue += new SetValue(set_Side1);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Side1", _Side1, value);
                    _Side1 = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Same contract for the second vector. Nothing here relates Side0, Side1 and AnchorPoint
        /// to one another.
        /// </summary>
        private object set_Side1(object o)
        {
            if (o is Vector)
            {
                Vector Value = (Vector)o;
                if (_Side1 != Value)
                {
                    Vector result = _Side1;
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Side1", _Side1, Value);
                    _Side1 = Value;
                    OnPropertyReplaced(args);
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取或设置QRCode控件当前的缩放因子。
        /// </summary>
        public float ZoomFactor
        {
            get
            {
                return _ZoomFactor;
            }
            set
            {
                // float != is exact, so 1.0f and 1.0000001f count as different and record a step.
                // NaN never equals itself, so assigning NaN over NaN records a step each time.
                if (_ZoomFactor != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _ZoomFactor,
                        -1, Properties.Resources.QRCodeDataLayer_SetZoomFactor);
                    unitUndo.SetValue += new SetValue(set_ZoomFactor);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ZoomFactor", _ZoomFactor, value);
                    _ZoomFactor = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        private object set_ZoomFactor(object o)
        {
            // `o is float` refuses a boxed double or int. Passing 2.0 as a double returns null and
            // leaves the zoom unchanged, so the value must be boxed as float.
            if (o is float)
            {
                float value = (float)o;
                // Only a real change is applied. An equal zoom falls through to the null result
                // below.
                if (_ZoomFactor != value)
                {
                    float result = _ZoomFactor;
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ZoomFactor", _ZoomFactor, value);
                    _ZoomFactor = value;
                    OnPropertyReplaced(args);
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取或设置与QRCode关联的数据源名称。
        /// </summary>
        public string DataSourceName
        {
            get
            {
                return _DataSourceName;
            }
            set
            {
                // Same guard and ordering, labelled with the shared
                // ElementDataLayer_SetDataSourceName resource.
                if (_DataSourceName != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _DataSourceName,
                        -1, Properties.Resources.ElementDataLayer_SetDataSourceName);
                    unitUndo.SetValue += new SetValue(set_DataSourceName);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
                    _DataSourceName = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Returns the old name only when the stored name changes. An equal name returns null.
        /// </summary>
        private object set_DataSourceName(object o)
        {
            string value = o as string;
            if (_DataSourceName != value)
            {
                string result = _DataSourceName;
                PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
                _DataSourceName = value;
                OnPropertyReplaced(args);
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置与QRCode关联的绑定名称。
        /// </summary>
        public string BindingName
        {
            get
            {
                return _BindingName;
            }
            set
            {
                // Same pattern, labelled with the shared ElementDataLayer_SetBindingName resource.
                if (_BindingName != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _BindingName,
                        -1, Properties.Resources.ElementDataLayer_SetBindingName);
                    unitUndo.SetValue += new SetValue(set_BindingName);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
                    _BindingName = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Same shape as set_DataSourceName for the binding name. With "A" stored, passing "B"
        /// returns "A", and passing "A" returns null.
        /// </summary>
        private object set_BindingName(object o)
        {
            string value = o as string;
            if (_BindingName != value)
            {
                string result = _BindingName;
                PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
                _BindingName = value;
                OnPropertyReplaced(args);
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置一个值，用于表示填充数据是否有效。
        /// </summary>
        public bool FillDataValid
        {
            get
            {
                return _FillDataValid;
            }
            set
            {
                // Same flag pattern, using the shared ElementDataLayer_FillDataValid label.
                if (_FillDataValid != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _FillDataValid,
                        -1, Properties.Resources.ElementDataLayer_FillDataValid);
                    unitUndo.SetValue += new SetValue(set_FillDataValid);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
                    _FillDataValid = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }


        /// <summary>
        /// Returns the prior flag whenever the argument is a bool. The args take the boxed o as the
        /// new value.
        /// </summary>
        private object set_FillDataValid(object o)
        {
            if (o is bool)
            {
                bool result = _FillDataValid;
                if (_FillDataValid != (bool)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);
                    _FillDataValid = (bool)o;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        public bool CompressHanzi
        {
            get
            {
                return _CompressHanzi;
            }
            set
            {
                // Follows the common flag pattern: no step for an equal value, otherwise one
                // UnitUndo for each real change.
                if (_CompressHanzi != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _CompressHanzi,
                        -1, Properties.Resources.QRCodeDataLayer_CompressHanzi);
                    unitUndo.SetValue += new SetValue(set_CompressHanzi);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("CompressHanzi", _CompressHanzi, value);
                    _CompressHanzi = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Example: with the flag false, passing true sets it and returns false. Passing the string
        /// "true" is not a bool and returns null.
        /// </summary>
        private object set_CompressHanzi(object o)
        {
            if (o is bool)
            {
                bool result = _CompressHanzi;
                if (_CompressHanzi != (bool)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("CompressHanzi", _CompressHanzi, o);
                    _CompressHanzi = (bool)o;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        public int CharacterEncoding
        {
            get
            {
                return _CharacterEncoding;
            }
            set
            {
                // This class never interprets the number. Any int, negative ones included, is
                // stored and recorded as long as it differs from the current value.
                if (_CharacterEncoding != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _CharacterEncoding,
                        -1, Properties.Resources.QRCodeDataLayer_CharacterEncoding);
                    unitUndo.SetValue += new SetValue(set_CharacterEncoding);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("CharacterEncoding", _CharacterEncoding, value);
                    _CharacterEncoding = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        private object set_CharacterEncoding(object o)
        {
            // `o is int` accepts only a boxed int. A boxed long or short holding the same number
            // is refused with null.
            if (o is int)
            {
                int result = _CharacterEncoding;
                if (_CharacterEncoding != (int)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("CharacterEncoding", _CharacterEncoding, o);
                    _CharacterEncoding = (int)o;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        public int ErrorCorrect
        {
            get
            {
                return _ErrorCorrect;
            }
            set
            {
                // As with CharacterEncoding, the value is not range-checked here. It is stored
                // exactly as given.
                if (_ErrorCorrect != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _ErrorCorrect,
                        -1, Properties.Resources.QRCodeDataLayer_ErrorCorrect);
                    unitUndo.SetValue += new SetValue(set_ErrorCorrect);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ErrorCorrect", _ErrorCorrect, value);
                    _ErrorCorrect = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Returns the previous int for any int argument, changed or not, and null otherwise.
        /// </summary>
        private object set_ErrorCorrect(object o)
        {
            if (o is int)
            {
                int result = _ErrorCorrect;
                if (_ErrorCorrect != (int)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ErrorCorrect", _ErrorCorrect, o);
                    _ErrorCorrect = (int)o;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// This int property is separate from the serialization VersionAdded numbers on the field
        /// attributes below.
        /// </summary>
        public int Version
        {
            get
            {
                return _Version;
            }
            set
            {
                if (_Version != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _Version,
                        -1, Properties.Resources.QRCodeDataLayer_Version);
                    unitUndo.SetValue += new SetValue(set_Version);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Version", _Version, value);
                    _Version = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Example: with 3 stored, passing 5 stores 5, notifies and returns 3. Passing 3 returns 3
        /// with no notification.
        /// </summary>
        private object set_Version(object o)
        {
            if (o is int)
            {
                int result = _Version;
                if (_Version != (int)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Version", _Version, o);
                    _Version = (int)o;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置数据源类型，显示表达式的元素使用该属性。
        /// </summary>
        public string DataSourceType
        {
            get
            {
                return _DataSourceType;
            }
            set
            {
                // Same guard and ordering, labelled with the shared
                // DataElementDataLayer_DataSourceType resource.
                if (_DataSourceType != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _DataSourceType,
                        -1, Properties.Resources.DataElementDataLayer_DataSourceType);
                    unitUndo.SetValue += new SetValue(set_DataSourceType);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
                    _DataSourceType = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Undo and redo callback for DataSourceType.
        /// </summary>
        private object set_DataSourceType(object o)
        {
            // Null is admitted explicitly so undo can restore an unset type. With null stored and
            // null passed, it returns null and makes no notification.
            if (o == null || o is string)
            {
                string result = _DataSourceType;
                if (_DataSourceType != (string)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
                    _DataSourceType = (string)o;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }


        /// <summary>
        /// 获取或设置连接字符串。
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return _ConnectionString;
            }
            set
            {
                // Same pattern. Like the other strings, null and "" count as different connection
                // strings.
                if (_ConnectionString != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _ConnectionString,
                        -1, Properties.Resources.DataElementDataLayer_ConnectionString);
                    unitUndo.SetValue += new SetValue(set_ConnectionString);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
                    _ConnectionString = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Undo and redo callback for ConnectionString. It has the same contract as
        /// set_DataSourceType.
        /// </summary>
        private object set_ConnectionString(object o)
        {
            if (o == null || o is string)
            {
                string result = _ConnectionString;
                if (_ConnectionString != (string)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
                    _ConnectionString = (string)o;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置数据表名称。
        /// </summary>
        public string TableName
        {
            get
            {
                return _TableName;
            }
            set
            {
                // Same pattern, labelled with the shared DataSource_TableName resource.
                if (_TableName != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _TableName,
                        -1, Properties.Resources.DataSource_TableName);
                    unitUndo.SetValue += new SetValue(set_TableName);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("TableName", _TableName, value);
                    _TableName = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// Undo and redo callback for TableName. It returns the prior name for a string argument,
        /// and null for a non-string argument.
        /// </summary>
        private object set_TableName(object o)
        {
            if (o == null || o is string)
            {
                string result = _TableName;
                if (_TableName != (string)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("TableName", _TableName, o);
                    _TableName = (string)o;
                    OnPropertyReplaced(args);
                }
                // The old name is returned even when unchanged, which matches set_SQLCode and
                // set_DataSourceType.
                return result;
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
                // double != is exact, so 0.1 + 0.2 counts as different from 0.3 and would record a
                // step.
                if (_Precision != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _Precision,
                        -1, Properties.Resources.Element_Precision);
                    unitUndo.SetValue += new SetValue(set_Precision);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Precision", _Precision, value);
                    _Precision = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        /// <summary>
        /// `o is double` refuses a boxed float or int, so the value must come back boxed as a
        /// double to be applied.
        /// </summary>
        private object set_Precision(object o)
        {
            if (o is double)
            {
                double result = _Precision;
                if (_Precision != (double)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Precision", _Precision, o);
                    _Precision = (double)o;
                    OnPropertyReplaced(args);
                }
                return result;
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
                // Stored independently of Precision. Nothing here converts between the two or
                // limits either range.
                if (_PrecisionOfAngle != value)
                {
                    UnitUndo unitUndo = new UnitUndo(UndoKind.QRCodeChanged, UndoKind.QRCodeChanged, _PrecisionOfAngle,
                        -1, Properties.Resources.Element_PrecisionOfAngle);
                    unitUndo.SetValue += new SetValue(set_PrecisionOfAngle);
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
                    _PrecisionOfAngle = value;
                    OnPropertyReplaced(args);
                    OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
                }
            }
        }

        private object set_PrecisionOfAngle(object o)
        {
            // Returns the prior angle precision for any double argument, changed or not, and null
            // otherwise.
            if (o is double)
            {
                double result = _PrecisionOfAngle;
                if (_PrecisionOfAngle != (double)o)
                {
                    PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
                    _PrecisionOfAngle = (double)o;
                    OnPropertyReplaced(args);
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// OptionalField lets a stream written before this field existed deserialize without it.
        /// VersionAdded 5 is the highest marker here and is shared with _IsFixedSize.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        private Size _FixedSize;
        [OptionalField(VersionAdded = 5)]
        private bool _IsFixedSize;

        /// <summary>
        /// Marked as added in version 4, between the version 2 fields and the version 5 size
        /// fields. Absent from an older stream, it stays null.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private string _SQLCode;
        /// <summary>
        /// These fields carry no OptionalField marker. Their initializers apply to new instances
        /// but do not run during formatter deserialization.
        /// </summary>
        private string _RuleString = null;
        private string _BaseString = null;
        /// <summary>
        /// Carries version 2 like the data source fields below. When an older stream lacks it, the
        /// lock flag stays false.
        /// </summary>
        [OptionalField(VersionAdded=2)]
        private bool _IsLocked = false;
        private bool _IsSelected = false;
        private bool _IsBackground = false;
        /// <summary>
        /// The Size, Color, Point and Vector fields have no initializer and start at their type
        /// defaults, because the constructor does not set them.
        /// </summary>
        private Size _OriginSize;
        private Color _BackgroundColor;
        private Color _ForegroundColor;
        private string _Code;
        private Point _AnchorPoint;
        private Vector _Side0;
        private Vector _Side1;
        /// <summary>
        /// Starts at 0 for a new instance, since nothing in the constructor assigns a zoom.
        /// </summary>
        private float _ZoomFactor;
        private string _DataSourceName = null;
        private string _BindingName = null;
        private bool _FillDataValid = false;
        private bool _CompressHanzi = false;
        /// <summary>
        /// The three int settings start at 0 until a setter or deserialization changes them.
        /// </summary>
        private int _CharacterEncoding = 0;
        private int _ErrorCorrect = 0;
        private int _Version = 0;


        /// <summary>
        /// The data source fields are marked as added in version 2. When an older stream lacks
        /// them, they stay null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _DataSourceType = null;
        [OptionalField(VersionAdded = 2)]
        private string _ConnectionString = null;
        [OptionalField(VersionAdded = 2)]
        private string _TableName = null;
        /// <summary>
        /// The two precision fields are also optional from version 2 on and stay 0 when an older
        /// stream lacks them.
        /// </summary>
        [OptionalField(VersionAdded=2)]
        private double _Precision;
        [OptionalField(VersionAdded=2)]
        private double _PrecisionOfAngle;
    }
}
