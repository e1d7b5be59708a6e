using System;
using System.Collections.ObjectModel;

namespace Fennerel.Visual
{
    /// <summary>
    /// 绘图元素的集合。
    /// </summary>
    [Serializable]
    public class ElementCollection : Collection<ActiveElement>
    {
    }
}
