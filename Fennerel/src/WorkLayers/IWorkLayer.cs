using System;
using Fennerel.DataLayers;

namespace Fennerel.WorkLayers
{
    /// <summary>
    /// 工作层：与一个数据层对应的可编辑对象
    /// </summary>
    public interface IWorkLayer
    {
        /// <summary>
        /// 获取或设置工作层对应的数据层
        /// </summary>
        IDataLayer DataLayer { get; set; }
        /// <summary>
        /// 创建一个新的数据层
        /// </summary>
        IDataLayer NewDataLayer();
        /// <summary>
        /// 由工作层的当前状态生成数据层
        /// </summary>
        void BuildDataLayer();
        /// <summary>
        /// 由数据层构造工作层
        /// </summary>
        void ConstructWorkLayer();
        /// <summary>
        /// 当数据层被替换时发生
        /// </summary>
        event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;
    }

    /// <summary>
    /// 对应指定类型数据层的工作层
    /// </summary>
    /// <typeparam name="T">数据层的类型</typeparam>
    public interface IWorkLayer<T> : IWorkLayer where T : IDataLayer
    {
        /// <summary>
        /// 获取或设置工作层对应的数据层
        /// </summary>
        new T DataLayer { get; set; }
        /// <summary>
        /// 创建一个新的数据层
        /// </summary>
        new T NewDataLayer();
    }
}
