using System;
using System.Reflection;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// "DataPrintCompleted" 的参数：刚打印完的记录所在的数据源、主键和位置。
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class PrintProgressState
    {
        /// <summary>
        /// Values are stored as given, with no checks, so key may be null. The setters are private,
        /// so the state never changes after construction.
        /// </summary>
        public PrintProgressState(string dataSourceName, object key, int position)
        {
            this.DataSourceName = dataSourceName;
            this.Key = key;
            this.Position = position;
        }

        /// <summary>
        /// 数据源名称
        /// </summary>
        public string DataSourceName { get; private set; }

        /// <summary>
        /// 记录的主键
        /// </summary>
        public object Key { get; private set; }

        /// <summary>
        /// 记录的位置
        /// </summary>
        public int Position { get; private set; }
    }
}
