/*
 * A serializable layer that holds four collections (cells plus top, bottom and vertical lines) and
 * a set of scalar settings: original size, lock, selection and two background flags, an anchor
 * point, two side vectors and two precision values. Each public setter ignores a value equal to
 * the current one. Otherwise it builds a UnitUndo holding the old value, raises OnPropertyReplaced
 * with the old and new values, and then hands the unit on through OnBringUnitUndo. Each unit is
 * wired to a private set_ callback that can later put a stored value back without recording
 * another unit. The constructor and the deserialization hook both register the four collections
 * with AddChildUndo.
 */
using Fennerel.Undo;
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Fennerel.DataLayers.Lable {
    /// <summary>
    /// The runtime formatter writes and reads the private fields, including the four collections,
    /// so field names and types form the stored shape of this layer.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public sealed class TextLinksDataLayer : DataLayer {
        /// <summary>
        /// 原始大小。
        /// </summary>
        private Size _OriginSize;
        /// <summary>
        /// 原始大小。
        /// </summary>
        public Size OriginSize {
            get { return _OriginSize; }
            set {
                // Assigning the current value does nothing: no event is raised and no undo unit is
                // produced.
                if (_OriginSize != value) {
                    // The unit captures the old size before the field is overwritten; the resource
                    // string is the text describing this step.
                    UnitUndo unit = new UnitUndo(UndoKind.ShouldBeImpl, UndoKind.ShouldBeImpl, _OriginSize, -1, Properties.Resources.TextLinksDataLayer_OriginSize);
                    // Attaching the private callback lets the unit restore its captured value
                    // later by calling back into this layer.
                    unit.SetValue = new SetValue(set_OriginSize);
                    // The event args are built before assignment, so they carry both the previous
                    // and the new size.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = value;
                    // The change event fires before the unit is passed on, so listeners already
                    // see the new value when OnBringUnitUndo runs.
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Callback for the undo unit: it returns the value it replaces so the caller can keep it
        /// for the reverse step, and it returns null if the argument is not a Size. It never calls
        /// OnBringUnitUndo, so applying a stored value records no further unit. Example: with size
        /// A current, passing B stores B, raises the event and returns A; passing B again returns B
        /// and raises nothing.
        /// </summary>
        private object set_OriginSize(object value) {
            if (value is Size) {
                var r = _OriginSize;
                if (_OriginSize != (Size)value) {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", this._OriginSize, value);
                    _OriginSize = (Size)value;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }
        /// <summary>
        /// Streams written before this field existed still load; in that case the field keeps its
        /// default, false.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private bool _IsLocked = false;
        public bool IsLocked {
            get { return _IsLocked; }
            set {
                if (_IsLocked != value) {
                    var undo = new UnitUndo(UndoKind.ShouldBeImpl, UndoKind.ShouldBeImpl, _IsLocked, -1, Properties.Resources.TextLinksDataLayer_IsLocked);
                    undo.SetValue = new SetValue(set_IsLocked);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Same contract as set_OriginSize: it returns the replaced flag, or null for a non-bool
        /// argument, and it raises the change event only on an actual change.
        /// </summary>
        private object set_IsLocked(object value) {
            if(value is bool) {
                var r = _IsLocked;
                if (_IsLocked != (bool)value) {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", this._IsLocked, value);
                    _IsLocked = (bool)value;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        /// <summary>
        /// The three line collections and the cell collection are exposed through get-only
        /// properties. Callers change their contents but cannot swap the instances that the
        /// constructor registers for undo.
        /// </summary>
        private DataLayerCollection<Line> _TopLines = new DataLayerCollection<Line>();
        public DataLayerCollection<Line> TopLines {
            get { return _TopLines; }
        }
        private DataLayerCollection<Line> _BottomLines = new DataLayerCollection<Line>();
        public DataLayerCollection<Line> BottomLines {
            get { return _BottomLines; }
        }
        private DataLayerCollection<Line> _VerticalLines = new DataLayerCollection<Line>();
        public DataLayerCollection<Line> VerticalLines {
            get { return _VerticalLines; }
        }

        /// <summary>
        /// The cell collection is registered for undo first, in both the constructor and the
        /// deserialization hook.
        /// </summary>
        private DataLayerCollection<CellDataLayer> _Cells = new DataLayerCollection<CellDataLayer>();

        public DataLayerCollection<CellDataLayer> Cells {
            get { return _Cells; }
        }

        private bool _FrameIsBackground;
        public bool FrameIsBackground {
            get { return _FrameIsBackground; }
            set {
                if (_FrameIsBackground != value) {
                    UnitUndo undo = new UnitUndo(UndoKind.ShouldBeImpl, UndoKind.ShouldBeImpl, _FrameIsBackground, -1, Properties.Resources.TextLinksDataLayer_FrameIsBackground);
                    undo.SetValue = new SetValue(set_FrameIsBackground);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FrameIsBackground", _FrameIsBackground, value);
                    _FrameIsBackground = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        /// <summary>
        /// Restores the FrameIsBackground flag for the undo unit and returns the previous flag. A
        /// non-bool argument returns null and leaves the field unchanged.
        /// </summary>
        private object set_FrameIsBackground(object o) {
            if (o is bool) {
                var r = _FrameIsBackground;
                if (_FrameIsBackground != (bool)o) {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FrameIsBackground", this._FrameIsBackground, o);
                    _FrameIsBackground = (bool)o;
                    OnPropertyReplaced(e);
                }
                return r;
            } else {
                return null;
            }
        }
        /// <summary>
        /// 是否被选中。
        /// </summary>
        private bool _IsSelected;
        /// <summary>
        /// 是否被选中。
        /// </summary>
        public bool IsSelected {
            get { return _IsSelected; }
            set {
                if (_IsSelected != value) {
                    UnitUndo unit = new UnitUndo(UndoKind.ShouldBeImpl, UndoKind.ShouldBeImpl, _IsSelected, -1, Properties.Resources.TextLinksDataLayer_IsSelected);
                    unit.SetValue = new SetValue(set_IsSelected);
                    // Only this setter marks its unit as Accessary; the units from every other
                    // setter in this layer leave that flag untouched.
                    unit.Accessary = true;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Returns the previous selection flag even when the value is unchanged. It returns null
        /// only when the argument is not a bool.
        /// </summary>
        private object set_IsSelected(object value) {
            if (value is bool) {
                var r = _IsSelected;
                if (_IsSelected != (bool)value) {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", this._IsSelected, value);
                    _IsSelected = (bool)value;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }

        private bool _IsBackground;
        public bool IsBackground {
            get { return _IsBackground; }
            set {
                if (_IsBackground != value) {
                    UnitUndo undo = new UnitUndo(UndoKind.ShouldBeImpl, UndoKind.ShouldBeImpl, _IsBackground, -1, Properties.Resources.TextLinksDataLayer_IsBackground);
                    undo.SetValue = new SetValue(set_IsBackground);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
                    _IsBackground = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }

        private object set_IsBackground(object o) {
            if (o is bool) {
                var r = _IsBackground;
                if (_IsBackground != (bool)o) {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", this._IsBackground, o);
                    _IsBackground = (bool)o;
                    OnPropertyReplaced(e);
                }
                return r;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Sets the display name from resources and the fixed ID "TextLinks", then registers each
        /// collection so that edits inside it take part in undo.
        /// </summary>
        public TextLinksDataLayer() {
            Name = Properties.Resources.TextLinksDataLayer;
            ID = "TextLinks";
            AddChildUndo(Cells);
            AddChildUndo(TopLines);
            AddChildUndo(BottomLines);
            AddChildUndo(VerticalLines);
        }

        /// <summary>
        /// Deserialization does not run the constructor, so the same four registrations are
        /// repeated here after the fields are restored. Without this, a loaded layer's collections
        /// would not be registered for undo.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext context) {
            AddChildUndo(Cells);
            AddChildUndo(TopLines);
            AddChildUndo(BottomLines);
            AddChildUndo(VerticalLines);
        }

        /// <summary>
        /// The anchor point is declared above its backing field; that order has no effect on
        /// behaviour.
        /// </summary>
        public Point AnchorPoint {
            get { return _AnchorPoint; }
            set {
                if (_AnchorPoint != value) {
                    var undo = new UnitUndo(UndoKind.ShouldBeImpl, UndoKind.ShouldBeImpl, _AnchorPoint, -1, Properties.Resources.TextLinksDataLayer_SetAnchor);
                    undo.SetValue = new SetValue(set_AnchorPoint);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, value);
                    _AnchorPoint = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }


        /// <summary>
        /// 锚点。
        /// </summary>
        private Point _AnchorPoint;
        /// <summary>
        /// Unlike set_OriginSize and the bool callbacks, this returns null in two cases: when the
        /// argument is not a Point, and when it equals the current point. The old point is returned
        /// only when a change was made.
        /// </summary>
        private object set_AnchorPoint(object o) {
            if (o is Point) {
                var v = (Point)o;
                if (_AnchorPoint != v) {
                    var old_AnchorPoint = _AnchorPoint;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, v);
                    _AnchorPoint = v;
                    OnPropertyReplaced(e);
                    return old_AnchorPoint;
                }
            }
            return null;
        }


        /// <summary>
        /// Same setter pattern as AnchorPoint. The undo unit keeps the previous vector and restores
        /// it through set_Side0.
        /// </summary>
        public Vector Side0 {
            get { return _Side0; }
            set {
                if (_Side0 != value) {
                    var undo = new UnitUndo(UndoKind.ShouldBeImpl, UndoKind.ShouldBeImpl, _Side0, -1, Properties.Resources.TextLinksDataLayer_SetSide0);
                    undo.SetValue = new SetValue(set_Side0);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", _Side0, value);
                    _Side0 = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// 边向量0。
        /// </summary>
        private Vector _Side0;
        /// <summary>
        /// Returns the previous vector only when the argument is a Vector that differs from the
        /// current one. Otherwise it returns null and raises nothing.
        /// </summary>
        private object set_Side0(object o) {
            if (o is Vector) {
                var v = (Vector)o;
                if (_Side0 != v) {
                    var old_Side0 = _Side0;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", _Side0, v);
                    _Side0 = v;
                    OnPropertyReplaced(e);
                    return old_Side0;
                }
            }
            return null;
        }

        /// <summary>
        /// 一条边。
        /// </summary>
        private Vector _Side1;

        /// <summary>
        /// Same setter pattern for the second side vector; its unit restores the value through
        /// set_Side1.
        /// </summary>
        public Vector Side1 {
            get { return _Side1; }
            set {
                if (_Side1 != value) {
                    var undo = new UnitUndo(UndoKind.ShouldBeImpl, UndoKind.ShouldBeImpl, _Side1, -1, Properties.Resources.TextLinksDataLayer_SetSide1);
                    undo.SetValue = new SetValue(set_Side1);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", _Side1, value);
                    _Side1 = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Follows set_Side0 exactly: null for a non-Vector argument or an unchanged value,
        /// otherwise the replaced vector.
        /// </summary>
        private object set_Side1(object o) {
            if (o is Vector) {
                var v = (Vector)o;
                if (_Side1 != v) {
                    var old_Side1 = _Side1;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", _Side1, v);
                    _Side1 = v;
                    OnPropertyReplaced(e);
                    return old_Side1;
                }
            }
            return null;
        }

        /// <summary>
        /// Streams from before this field existed load with precision 0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private double _Precision;
        public double Precision {
            get { return _Precision; }
            set {
                // The guard uses double inequality, and NaN never equals itself. Assigning NaN
                // therefore records a new undo unit and raises the event each time, even when the
                // field already holds NaN.
                if (_Precision != value) {
                    // This unit is labelled with the Element_Precision resource text, not a
                    // TextLinksDataLayer one.
                    var undo = new UnitUndo(UndoKind.ShouldBeImpl, UndoKind.ShouldBeImpl, _Precision, -1, Properties.Resources.Element_Precision);
                    undo.SetValue = new SetValue(set_Precision);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, value);
                    _Precision = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// The argument must be a boxed double; a boxed int or float fails the type test, so the
        /// call returns null and changes nothing.
        /// </summary>
        private object set_Precision(object o) {
            if (o is double) {
                var r = _Precision;
                if (_Precision != (double)o) {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", this._Precision, o);
                    _Precision = (double)o;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }
        /// <summary>
        /// Streams from before this field existed load with 0 for the angle precision.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private double _PrecisionOfAngle;
        public double PrecisionOfAngle {
            get { return _PrecisionOfAngle; }
            set {
                // The same NaN rule applies here: a NaN value always counts as a change.
                if (_PrecisionOfAngle != value) {
                    var undo = new UnitUndo(UndoKind.ShouldBeImpl, UndoKind.ShouldBeImpl, _PrecisionOfAngle, -1, Properties.Resources.Element_PrecisionOfAngle);
                    undo.SetValue = new SetValue(set_PrecisionOfAngle);
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
                    _PrecisionOfAngle = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// Returns the replaced angle precision, even when it is unchanged. It returns null, with
        /// no change and no event, when the argument is not a double.
        /// </summary>
        private object set_PrecisionOfAngle(object o) {
            if (o is double) {
                var r = _PrecisionOfAngle;
                if (_PrecisionOfAngle != (double)o) {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", this._PrecisionOfAngle, o);
                    _PrecisionOfAngle = (double)o;
                    OnPropertyReplaced(e);
                }
                return r;
            }
            return null;
        }
    }
}
