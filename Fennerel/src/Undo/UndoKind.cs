using System;

namespace Fennerel.Undo
{
    /// <summary>
    /// 撤消的类型，指出撤消或恢复时调用单元撤消的哪个代理
    /// </summary>
    [Flags]
    public enum UndoKind
    {
        /// <summary>
        /// 调用 SetValue 代理：u.Value = u.SetValue(u.Value)
        /// </summary>
        SetValue = 1,
        /// <summary>
        /// 调用 Insert 代理：u.Insert(u.Index, u.Value)
        /// </summary>
        Insert = 2,
        /// <summary>
        /// 调用 Add 代理：u.Add(u.Value)
        /// </summary>
        Add = 4,
        /// <summary>
        /// 调用 Remove 代理：u.Remove(u.Value)
        /// </summary>
        Remove = 8,
        /// <summary>
        /// 调用 RemoveAt 代理：u.RemoveAt(u.Index)
        /// </summary>
        RemoveAt = 16,
        /// <summary>
        /// 调用 RemoveRange 代理：u.RemoveRange(u.Index, u.Number)
        /// </summary>
        RemoveRange = 32,
        /// <summary>
        /// 调用 SetOneArray 代理：u.Value = u.SetOneArray(u.Index, u.Value)
        /// </summary>
        SetOneArray = 64,
        /// <summary>
        /// 调用 SetTwoArray 代理：u.Value = u.SetTwoArray(u.Index, u.Number, u.Value)
        /// </summary>
        SetTwoArray = 128,

        // The data layers each name the property-value kind in their own words; all of these
        // are that one kind, replayed through the SetValue delegate.
        Property = SetValue,
        PropertySet = SetValue,
        ReplaceProperty = SetValue,
        Replace = SetValue,
        Set = SetValue,
        SetPropertyValue = SetValue,
        SetProperyKind = SetValue,
        SetSimple = SetValue,
        Serializable = SetValue,
        DesignProperty = SetValue,
        ShouldBeImpl = SetValue,
        TempValue = SetValue,
        TemporaryProperty = SetValue,
        UndoPropertyChanged = SetValue,
        RedoPropertyChanged = SetValue,
        UndoRedo = SetValue,
        QRCodeChanged = SetValue,
        CommandHost = SetValue,
        CommandOnly = SetValue,
        CommandLast = SetValue,
        NonRecord = SetValue,
        NormalUndo = SetValue,
        CanRedo = SetValue,
        Common = SetValue,
        Modify = SetValue,
        元素属性值 = SetValue
    }
}
