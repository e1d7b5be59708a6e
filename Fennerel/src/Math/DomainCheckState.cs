namespace Fennerel.Math
{
    /// <summary>
    /// 域分析的状态
    /// </summary>
    public enum DomainCheckState
    {
        /// <summary>
        /// 开始
        /// </summary>
        Start,
        /// <summary>
        /// 就绪
        /// </summary>
        Ready,
        /// <summary>
        /// 域开始
        /// </summary>
        DomainStart,
        /// <summary>
        /// 域内
        /// </summary>
        Domain,
        /// <summary>
        /// 域结束
        /// </summary>
        DomainEnd,
        /// <summary>
        /// 结束
        /// </summary>
        End,
        /// <summary>
        /// 错误
        /// </summary>
        Error
    }
}
