namespace Fennerel.Forms.Views
{
    /// <summary>
    /// 接受操作的对象：查询操作状态、接收命令和操作，并在操作状态改变时通知
    /// </summary>
    public interface IImpressOperate
    {
        /// <summary>
        /// Raised when the state reported by CheckOperateState changes.
        /// </summary>
        event OperateEventHandler OperateStateChanged;
        OperateInfo CheckOperateState(OperateInfo operate_info);
        void SendCommand(OperateInfo e);
        void SendOperate(OperateInfo e);
    }
}
