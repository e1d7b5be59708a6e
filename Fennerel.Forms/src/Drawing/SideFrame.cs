/*
 * Holds line settings for a rectangular frame and turns them into GDI+ pens, plus two enum
 * converters for design-time editing. SideFrame holds eight SideLine references and eight matching
 * boolean flags. Each SideLine keeps a line type, width, color and alignment, and builds a new Pen
 * from them on every read. Pen uses the stored color, while VirtualPen first passes it through
 * ToVirtualColor, which reacts to the IsHightLight and IsGray flags. The two converters map
 * between localized resource strings and the VerticalAlignment and HorizontalAlignment values,
 * falling back to the EnumConverter base for anything else.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace Fennerel.Forms.Drawing {
    /// <summary>
    /// The editor attribute links this type to SideFrameUITypeEditor for property-grid editing, and
    /// Serializable lets the whole frame, including its SideLine fields, go through runtime
    /// serialization.
    /// </summary>
    [Serializable()]
    [Editor(typeof(SideFrameUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Obfuscation(Exclude = true)]
    public class SideFrame {
        /// <summary>
        /// Four edge lines; no constructor sets them, so each stays null until assigned.
        /// </summary>
        private SideLine _LeftSide;
        private SideLine _RightSide;
        private SideLine _TopSide;
        private SideLine _BottomSide;
        /// <summary>
        /// Four more lines, also null until assigned, kept apart from the edges and exposed through
        /// their own properties.
        /// </summary>
        private SideLine _LeftToRightLine;
        private SideLine _TopToBottomLine;
        private SideLine _LeftTopToRightBottomLine;
        private SideLine _RightTopToLeftBottomLine;

        /// <summary>
        /// Flags for the edge lines; they default to false and are not tied to whether the matching
        /// SideLine is null.
        /// </summary>
        private bool _LeftSideValid;
        private bool _RightSideValid;
        private bool _TopSideValid;
        private bool _BottomSideValid;

        /// <summary>
        /// Flags for the four non-edge lines, stored separately from the lines themselves.
        /// </summary>
        private bool _LeftToRightLineValid;
        private bool _TopToBottomLineValid;
        private bool _LeftTopToRightBottomLineValid;
        private bool _RighTopToLeftBottomLineValid;                
               
        /// <summary>
        /// Setters store the given reference, not a copy, so two frames given the same SideLine
        /// share later changes to it; use SideLine.Copy to separate them.
        /// </summary>
        public SideLine LeftSide {
            get {
                return _LeftSide;
            }
            set {
                _LeftSide = value;                
            }
        }
        
        public SideLine RightSide {
            get {
                return _RightSide;
            }
            set {
                _RightSide = value;                
            }
        }
        
        public SideLine TopSide {
            get {
                return _TopSide;
            }
            set {
                _TopSide = value;                
            }
        }
        
        public SideLine BottomSide {
            get {
                return _BottomSide;
            }
            set {
                _BottomSide = value;                
            }
        }
        
                
        public SideLine LeftToRightLine {
            get {
                return _LeftToRightLine;
            }
            set {
                _LeftToRightLine = value;                
            }
        }
        
        public SideLine TopToBottomLine {
            get {
                return _TopToBottomLine;
            }
            set {
                _TopToBottomLine = value;                
            }
        }
        
        public SideLine LeftTopToRightBottomLine {
            get {
                return _LeftTopToRightBottomLine;
            }
            set {
                _LeftTopToRightBottomLine = value;                
            }
        }
        
        public SideLine RightTopToLeftBottomLine {
            get {
                return _RightTopToLeftBottomLine;
            }
            set {
                _RightTopToLeftBottomLine = value;                
            }
        }

        
        /// <summary>
        /// Plain stored flags; nothing in SideFrame reads them to decide what is drawn.
        /// </summary>
        public bool LeftSideValid {
            get {
                return _LeftSideValid;
            }
            set {
                _LeftSideValid = value;
            }
        }

        
        public bool RightSideValid {
            get {
                return _RightSideValid;
            }
            set {
                _RightSideValid = value;
            }
        }

        
        public bool TopSideValid {
            get {
                return _TopSideValid;
            }
            set {
                _TopSideValid = value;
            }
        }

        
        public bool BottomSideValid {
            get {
                return _BottomSideValid;
            }
            set {
                _BottomSideValid = value;
            }
        }

        
        public bool LeftToRightLineValid {
            get {
                return _LeftToRightLineValid;
            }
            set {
                _LeftToRightLineValid = value;
            }
        }

        
        public bool TopToBottomLineValid {
            get {
                return _TopToBottomLineValid;
            }
            set {
                _TopToBottomLineValid = value;
            }
        }

        
        public bool LeftTopToRightBottomLineValid {
            get {
                return _LeftTopToRightBottomLineValid;
            }
            set {
                _LeftTopToRightBottomLineValid = value;
            }
        }

        
        /// <summary>
        /// Reads and writes the field _RighTopToLeftBottomLineValid, which is declared with that
        /// spelling.
        /// </summary>
        public bool RightTopToLeftBottomLineValid {
            get {
                return _RighTopToLeftBottomLineValid;
            }
            set {
                _RighTopToLeftBottomLineValid = value;
            }
        }

        /// <summary>
        /// Returns the same resource text for every frame, whatever lines it holds, so a property
        /// grid shows one fixed label for this value.
        /// </summary>
        public override string ToString() {
            return Forms.Properties.Resources.SideFrame_SetSideFrame;
        }       
    }

    /// <summary>
    /// Describes how one line is drawn, and can build ordinary or state-tinted pens from that
    /// description.
    /// </summary>
    [Serializable()]
    [Obfuscation(Exclude = true)]
    public class SideLine {
        /// <summary>
        /// Line type, width and color are the only values used by Copy, Equals and GetHashCode.
        /// </summary>
        private LineType _LineType;
        /// <summary>
        /// Defaults apply only when the parameterless constructor is used: width 0.26 and black.
        /// </summary>
        private float _Width = 0.26f;
        private Color _Color = Color.Black;
        /// <summary>
        /// Defaults to PenAlignment.Center, the zero value of that enum, and is passed to every pen
        /// built here.
        /// </summary>
        private System.Drawing.Drawing2D.PenAlignment _Alignment;
        /// <summary>
        /// Display-state flags that only change VirtualPen's color, not Pen's.
        /// </summary>
        private bool _IsGray;        
        private bool _IsBackground;
        private bool _IsHightLight;
        /// <summary>
        /// While true, changing IsBackground also sets IsGray to the same value.
        /// </summary>
        private bool _AutoBackground = true;
        /// <summary>
        /// Defaults to true and is just stored here.
        /// </summary>
        private bool _SignsOfUse = true;

        /// <summary>
        /// Assigns through the property setters, so any later logic added to those setters also
        /// runs at construction.
        /// </summary>
        public SideLine(LineType type, float width, Color color) {
            this.LineType = type;
            this.Width = width;
            this.Color = color;
        }

        /// <summary>
        /// Keeps all field initializers: black, width 0.26, the default line type and
        /// PenAlignment.Center.
        /// </summary>
        public SideLine() {
        }


        /// <summary>
        /// Any float is accepted with no range check; a width of 0 produces GDI+'s thinnest pen.
        /// </summary>
        public float Width {
            get {
                return _Width;
            }
            set {
                if (_Width != value) {
                    _Width = value;
                }
            }
        }

        public Color Color {
            get {
                return _Color;
            }
            set {
                if (_Color != value) {
                    _Color = value;
                }
            }
        }

        
        public LineType LineType {
            get {
                return _LineType;
            }
            set {
                if (_LineType != value) {
                    _LineType = value;
                }
            }
        }

        
        /// <summary>
        /// Maps LineType to a GDI+ DashStyle. The three long types map to Custom because they need
        /// DashPattern's explicit lengths.
        /// </summary>
        private System.Drawing.Drawing2D.DashStyle InsideLineType {
            get {
                // Any LineType not listed below, including a solid type, falls back to Solid.
                System.Drawing.Drawing2D.DashStyle type = System.Drawing.Drawing2D.DashStyle.Solid;
                switch (LineType) {
                    case Drawing.LineType.Dot:
                        type = System.Drawing.Drawing2D.DashStyle.Dot;
                        break;
                    case Drawing.LineType.Short:
                        type = System.Drawing.Drawing2D.DashStyle.Dash;
                        break;
                    case Drawing.LineType.ShortDot:
                        type = System.Drawing.Drawing2D.DashStyle.DashDot;
                        break;
                    case Drawing.LineType.ShortDotDot:
                        type = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                        break;
                    case Drawing.LineType.Long:
                    case Drawing.LineType.LongDot:
                    case Drawing.LineType.LongDotDot:
                        type = System.Drawing.Drawing2D.DashStyle.Custom;
                        break;
                                        
                }
                return type;
            }            
        }

        /// <summary>
        /// Returns a fresh array for the long types and null for every other type. GDI+ reads these
        /// lengths as multiples of the pen width.
        /// </summary>
        private float[] DashPattern {
            get {
                float[] pattern = null;
                switch (LineType) {
                    case Drawing.LineType.Long:
                        // Dash of 10 and gap of 2 pen widths; with width 2 this draws 20-unit
                        // dashes separated by 4-unit gaps.
                        pattern = new float[] { 10F, 2F };
                        break;
                    case Drawing.LineType.LongDot:
                        pattern = new float[] { 10F, 2F, 1F, 2F };
                        break;
                    case Drawing.LineType.LongDotDot:
                        pattern = new float[] { 10F, 2F, 1F, 2F, 1F, 2F };
                        break;
                }
                return pattern;

            }
        }

        /// <summary>
        /// Each read allocates a new Pen owned by the caller, and a System.Drawing pen holds a GDI+
        /// handle, so it should be disposed after use.
        /// </summary>
        public System.Drawing.Pen Pen {
            get {                
                System.Drawing.Pen p = new System.Drawing.Pen(Color ,Width);
                // A pattern is assigned only for the long types, so predefined styles such as Dot
                // keep their built-in spacing.
                if (DashPattern != null) {
                    p.DashPattern = DashPattern;
                }
                // For the long types this is Custom, matching the pattern set just above; for
                // other types it selects the predefined style.
                p.DashStyle = InsideLineType;
                p.Alignment = Alignment;
                return p;
            }
        }

        /// <summary>
        /// Built the same way as Pen but with a state-adjusted color, and likewise returns a new
        /// pen on every read.
        /// </summary>
        public System.Drawing.Pen VirtualPen {
            get {               
                System.Drawing.Pen p = new System.Drawing.Pen(ToVirtualColor(Color), Width);
                if (DashPattern != null) {
                    p.DashPattern = DashPattern;
                }
                p.DashStyle = InsideLineType;
                p.Alignment = Alignment;
                return p;
            }
        }

        /// <summary>
        /// Only LineType, Width and Color carry over; Alignment, IsGray, IsBackground,
        /// IsHightLight, AutoBackground and SignsOfUse return to their defaults in the copy.
        /// </summary>
        public virtual SideLine Copy() {
            return new SideLine(LineType, Width, Color);
        }


        /// <summary>
        /// Applied to each pen built by Pen and VirtualPen.
        /// </summary>
        public System.Drawing.Drawing2D.PenAlignment Alignment {
            get {
                return _Alignment;
            }
            set {
                _Alignment = value;
            }
        }

        public bool IsGray {
            get {
                return _IsGray;
            }
            set {
                if (_IsGray != value) {
                    _IsGray = value;
                }
            }
        }

        /// <summary>
        /// IsGray is updated only when the value really changes, so an IsGray set directly survives
        /// assigning IsBackground its current value.
        /// </summary>
        public bool IsBackground {
            get {
                return _IsBackground;
            }
            set {
                if (_IsBackground != value) {
                    _IsBackground = value;

                    // Example: with AutoBackground left true, setting IsBackground to true also
                    // turns IsGray on, and VirtualPen then draws a lightened color.
                    if (AutoBackground) {
                        IsGray = IsBackground;
                    }
                }
            }
        }

        public bool IsHightLight {
            get {
                return _IsHightLight;
            }
            set {
                if (_IsHightLight != value) {
                    _IsHightLight = value;
                }
            }
        }

        /// <summary>
        /// Hidden from the property grid but still settable from code.
        /// </summary>
        [Browsable(false)]
        public bool AutoBackground {
            get {
                return _AutoBackground;
            }
            set {
                if (_AutoBackground != value) {
                    // The new value is stored, so automatic greying can be turned off and on
                    // again.
                    _AutoBackground = value;
                }
            }
        }

        /// <summary>
        /// Chooses the pen color for VirtualPen from the display flags; subclasses can override it.
        /// </summary>
        protected virtual Color ToVirtualColor(Color color) {
            // A fully transparent color (alpha 0) is returned unchanged, so transparent lines stay
            // invisible in every state.
            if (color.A == 0) {
                return (color);
            }
            // Highlight is checked before gray, so when both flags are set the color is darkened,
            // not lightened.
            if (IsHightLight) {
                return System.Windows.Forms.ControlPaint.DarkDark(color);
            }
            // LightLight is applied twice to push the color further toward white than one call
            // would.
            if (IsGray) {
                return System.Windows.Forms.ControlPaint.LightLight(System.Windows.Forms.ControlPaint.LightLight(color));
            }
            return color;
        }

        /// <summary>
        /// Default is true; the value is only stored and read back.
        /// </summary>
        public bool SignsOfUse {
            get {
                return _SignsOfUse;
            }
            set {
                _SignsOfUse = value;
            }
        }

        /// <summary>
        /// Equality covers only color, width and line type; alignment and the state flags are
        /// ignored, so lines that differ only in IsGray compare equal.
        /// </summary>
        public override bool Equals(object obj) {
            SideLine line = obj as SideLine;
            if (line != null) {
                // Colors are compared by ARGB value, so a named color and an unnamed color with
                // the same ARGB count as equal. Width uses exact float equality.
                if (this.Color.ToArgb() == line.Color.ToArgb()
                    && this.Width == line.Width
                    && this.LineType == line.LineType) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Hashes the same three values Equals compares, keeping the two consistent for use in
        /// hash-based collections.
        /// </summary>
        public override int GetHashCode() {
            return Color.ToArgb() ^ Width.GetHashCode() ^ LineType.GetHashCode();
        }
    }          


    /// <summary>
    /// VerticalAlignment 型を変換するクラスです。
    /// </summary>
    public class VerticalAlignmentConverter : EnumConverter {
        /// <summary>
        /// VerticalAlignmentConverter クラスの新しいインスタンスを初期化します。
        /// </summary>
        public VerticalAlignmentConverter(Type type)
            : base(type) {
        }

        /// <summary>
        /// ConvertFromメソッドをオーバーライドします。
        /// </summary>
        /// <param name="context">このコンバータのコンテキストを提供する ITypeDescriptorContext。 </param>
        /// <param name="culture">変換のために使われる CultureInfo。 </param>
        /// <param name="value">変換に使われる Object。 </param>
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
            // Matching is exact against the resource text and ignores the culture argument; the
            // checks run in order Top, Bottom, Center, NotSet, and the first match wins.
            if (value is string) {
                string s = (string)value;                
                if (s == Fennerel.Forms.Properties.Resources.VAC_Top) {
                    return VerticalAlignment.Top;
                } else if (s == Fennerel.Forms.Properties.Resources.VAC_Bottom) {
                    return VerticalAlignment.Bottom;
                } else if (s == Fennerel.Forms.Properties.Resources.VAC_Center) {
                    return VerticalAlignment.Center;
                } else if (s == Fennerel.Forms.Properties.Resources.VAC_NotSet) {
                    return VerticalAlignment.NotSet;
                }               
            }
            // Non-string input and strings matching no resource text go to EnumConverter, which
            // handles the enum's own member names.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// ConvertToメソッドをオーバーライドします。
        /// </summary>
        /// <param name="context">このコンバータのコンテキストを提供する ITypeDescriptorContext。 </param>
        /// <param name="culture">変換のために使われる CultureInfo。 </param>
        /// <param name="value">変換に使われる Object。 </param>
        /// <param name="destinationType">value パラメータが変換される変換の必要がある Type。 </param>
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
            // Only string output for a VerticalAlignment value takes the localized path; other
            // target types use the base converter.
            if (destinationType == typeof(string) && value is VerticalAlignment) {                
                switch ((VerticalAlignment)value) {
                    case VerticalAlignment.Top:
                        return Fennerel.Forms.Properties.Resources.VAC_Top;                        
                    case VerticalAlignment.Bottom:
                        return Fennerel.Forms.Properties.Resources.VAC_Bottom;                        
                    case VerticalAlignment.Center:
                        return Fennerel.Forms.Properties.Resources.VAC_Center;                        
                    case VerticalAlignment.NotSet:
                        return Fennerel.Forms.Properties.Resources.VAC_NotSet;
                }
               
            }
            // Also reached for values outside the four cases above, which the base converter
            // formats in its usual way.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>
    /// HorizontalAlignment 型を変換するクラスです。
    /// </summary>
    public class HorizontalAlignmentConverter : EnumConverter {
        /// <summary>
        /// HorizontalAlignmentConverter クラスの新しいインスタンスを初期化します。
        /// </summary>
        public HorizontalAlignmentConverter(Type type)
            : base(type) {
        }

        /// <summary>
        /// ConvertFromメソッドをオーバーライドします。
        /// </summary>
        /// <param name="context">このコンバータのコンテキストを提供する ITypeDescriptorContext。 </param>
        /// <param name="culture">変換のために使われる CultureInfo。 </param>
        /// <param name="value">変換に使われる Object。 </param>
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
            // Same exact matching as the vertical converter, checked in order Left, Right, Center,
            // NotSet; anything else falls through to EnumConverter.
            if (value is string) {
                string s = (string)value;
                if (s == Fennerel.Forms.Properties.Resources.HAC_Left) {
                    return HorizontalAlignment.Left;
                } else if (s == Fennerel.Forms.Properties.Resources.HAC_Right) {
                    return HorizontalAlignment.Right;
                } else if (s == Fennerel.Forms.Properties.Resources.HAC_Center) {
                    return HorizontalAlignment.Center;
                } else if (s == Fennerel.Forms.Properties.Resources.HAC_NotSet) {
                    return HorizontalAlignment.NotSet;
                } 
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// ConvertToメソッドをオーバーライドします。
        /// </summary>
        /// <param name="context">このコンバータのコンテキストを提供する ITypeDescriptorContext。 </param>
        /// <param name="culture">変換のために使われる CultureInfo。 </param>
        /// <param name="value">変換に使われる Object。 </param>
        /// <param name="destinationType">value パラメータが変換される変換の必要がある Type。 </param>
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
            // A HorizontalAlignment value becomes its localized resource text only when a string
            // is requested.
            if (destinationType == typeof(string) && value is HorizontalAlignment) {
                switch ((HorizontalAlignment)value) {
                    case HorizontalAlignment.Left:
                        return Fennerel.Forms.Properties.Resources.HAC_Left;                        
                    case HorizontalAlignment.Right:
                        return Fennerel.Forms.Properties.Resources.HAC_Right;                        
                    case HorizontalAlignment.Center:
                        return Fennerel.Forms.Properties.Resources.HAC_Center;                        
                    case HorizontalAlignment.NotSet:
                        return Fennerel.Forms.Properties.Resources.HAC_NotSet;
                }
            }
            // Other target types, and values outside the four cases, are handled by EnumConverter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
