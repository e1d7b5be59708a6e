namespace Fennerel.Visual
{
    /// <summary>
    /// 编辑点的状态。
    /// </summary>
    public enum FlagPointState
    {
        Normal
    }
}
