using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Fennerel.Data {
    /// <summary>
    /// 在属性表中列出主数据源容器中各数据源名称的转换器
    /// </summary>
    public class DataSourceNameConverter : StringConverter {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            // Turns on the drop-down list. StringConverter does not make the list exclusive, so a
            // name can still be typed in.
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            List<string> names = new List<string>();
            // Read again each time the list opens, so it follows sources added or removed since.
            foreach (DataSource dataSource in DataSourceContainer.MainContainer.DataSources) {
                names.Add(dataSource.Name);
            }
            return new StandardValuesCollection(names);
        }
    }
}
