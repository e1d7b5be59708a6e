namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 解析自动文本规则字符串时的状态。
    /// </summary>
    public enum NumberState
    {
        /// <summary>
        /// Start, End and Error frame the whole rule string. The other states name the kind of part
        /// being read.
        /// </summary>
        Start,
        End,
        Error,
        ConstString,
        AlphabetString,
        LowerCaseString,
        UpperCaseString,
        RomeString,
        BinaryValue,
        OctalValue,
        DecimalValue,
        Hex16Value,
        Hex32Value,
        Hex36Value,
        ChildRuleStart,
        ChildRuleEnd
    }

    /// <summary>
    /// 解析一段规则（类型字母、位数、趋势、跨度）时的状态。
    /// </summary>
    public enum NumberChildState
    {
        Start,
        Digit,
        Trend,
        Span,
        End,
        Error
    }
}
