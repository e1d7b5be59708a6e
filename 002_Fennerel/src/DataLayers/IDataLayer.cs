using System;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 数据层：工作层保存到文件中的数据
    /// </summary>
    public interface IDataLayer : ICloneable
    {
        /// <summary>
        /// 获取数据层的标识，指出对应的工作层类型
        /// </summary>
        string ID { get; }
    }
}
