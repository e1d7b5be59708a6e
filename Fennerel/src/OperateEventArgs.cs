using System;

namespace Fennerel
{
    /// <summary>
    /// 操作事件参数
    /// </summary>
    public class OperateEventArgs : EventArgs
    {
        private OperateInfo _OperateInfo;

        /// <summary>
        /// 初始化 OperateEventArgs 类的新实例
        /// </summary>
        /// <param name="info">操作信息</param>
        public OperateEventArgs(OperateInfo info)
        {
            this._OperateInfo = info;
        }

        /// <summary>
        /// 获取操作信息
        /// </summary>
        public OperateInfo OperateInfo
        {
            get { return _OperateInfo; }
        }
    }

    /// <summary>
    /// 表示处理操作事件的方法
    /// </summary>
    public delegate void OperateEventHandler(object sender, OperateEventArgs e);
}
