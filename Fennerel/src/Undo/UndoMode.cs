namespace Fennerel.Undo
{
    /// <summary>
    /// 撤消方式，随 OperateInfo 交给数据层的 HandUndoBegin/HandUndoEnd
    /// </summary>
    public enum UndoMode
    {
        // Each work layer names the grouping mode in its own words (RightAngledTriangle says
        // None, Metafile Merge, ...) for the same thing: the units recorded between Begin and
        // End make one undo step. So every name is the one value.
        Normal = 0,
        None = Normal,
        All = Normal,
        Absolute = Normal,
        AllPointAll2 = Normal,
        baseon = Normal,
        CloseGroup = Normal,
        Covered = Normal,
        DataUpdate = Normal,
        OnlyPointMySelfIsEnough = Normal,
        OnlyUndo = Normal,
        Outside = Normal,
        RecordModify = Normal,
        Set = Normal,
        AfterOperating = Normal,
        BeforeAndAfterOperating = Normal,
        CancelPrivousGroup = Normal,
        Continuous = Normal,
        Group = Normal,
        HandCommitUndo = Normal,
        Insert = Normal,
        Invariable = Normal,
        KeepPace = Normal,
        NotKeepPace = Normal,
        LazyToSkip = Normal,
        Merge = Normal,
        OneTime = Normal,
        Optimize = Normal,
        Undo = Normal,
        Undoable = Normal,
        UnUndoable = Normal,
        UndoAndMerge = Normal
    }
}
