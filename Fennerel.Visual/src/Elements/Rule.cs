/*
 * Declares the kinds of segment an automatic text rule can have, each with a localized display
 * name, the four trends a value can follow, and a serializable class that holds one segment's
 * type, digit count, span and trend as plain settable values with no validation.
 */
using System;
using Fennerel.Comment;

namespace Fennerel.Visual.Elements
{
    public enum RuleType
    {
        /// <summary>
        /// The resource key and the resources class (by assembly-qualified name) are written out
        /// literally, so renaming a member leaves its key unchanged, while any new member needs its
        /// own attribute and resource entry.
        /// </summary>
        [DisplayNameByCulture("RuleType_FixedString_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        FixedString = 0,
        [DisplayNameByCulture("RuleType_AlphabetString_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        AlphabetString,
        [DisplayNameByCulture("RuleType_UpperCaseString_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        UpperCaseString,
        [DisplayNameByCulture("RuleType_LowerCaseString_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        LowerCaseString,
        [DisplayNameByCulture("RuleType_BinaryValue_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        BinaryValue,
        [DisplayNameByCulture("RuleType_OctalValue_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        OctalValue,
        [DisplayNameByCulture("RuleType_DecimalValue_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        DecimalValue,
        [DisplayNameByCulture("RuleType_Hex16Value_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        Hex16Value,
        [DisplayNameByCulture("RuleType_Hex32Value_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        Hex32Value,
        [DisplayNameByCulture("RuleType_Hex36Value_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        Hex36Value,
        [DisplayNameByCulture("RuleType_RomeString_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        RomeString
    }

    /// <summary>
    /// 变化趋势
    /// </summary>
    public enum Trend
    {
        /// <summary>
        /// Add is the default (value 0), so a new Rule starts with Trend Add and Type FixedString.
        /// </summary>
        Add,
        Subtract,
        Multiply,
        Divide
    }

    /// <summary>
    /// 自动文本规则字符串中的一段规则：类型、位数、变化趋势和跨度。
    /// </summary>
    [Serializable]
    public class Rule
    {
        /// <summary>
        /// Serialization under Serializable works on these fields, so renaming them changes the
        /// serialized form.
        /// </summary>
        private RuleType _Type;
        private int _Digit;
        private int _Span;
        private Trend _Trend;

        public RuleType Type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }

        /// <summary>位数，0 表示不定长。</summary>
        public int Digit
        {
            // Any int is accepted here, including negative values. Only the summary's 0 carries a
            // stated meaning.
            get { return this._Digit; }
            set { this._Digit = value; }
        }

        /// <summary>每一条记录的变化量。</summary>
        public int Span
        {
            get { return this._Span; }
            set { this._Span = value; }
        }

        public Trend Trend
        {
            get { return this._Trend; }
            set { this._Trend = value; }
        }
    }
}
