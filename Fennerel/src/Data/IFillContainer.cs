using System;

namespace Fennerel.Data {
    /// <summary>
    /// 接受数据源填充的容器（绘图容器和明细容器）
    /// </summary>
    public interface IFillContainer {
        /// <summary>
        /// 当前填充的记录序号
        /// </summary>
        int DataIndex { get; }
    }
}
