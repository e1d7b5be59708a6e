using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Fennerel.Data;

namespace Fennerel.Visual
{
    /// <summary>
    /// 属性表中编辑绘图容器的主数据源和父子关联的编辑器：打开 DataSourceRelationalForm，确定后两者
    /// 一起写回绘图容器。
    /// </summary>
    public class DataSourceRelationalUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Only a VisualContainer is edited. With no context, or with any other instance, the
            // value comes back unchanged and the property grid records no edit.
            VisualContainer container = context != null ? context.Instance as VisualContainer : null;
            if (container == null)
            {
                return value;
            }
            using (DataSourceRelationalForm form = new DataSourceRelationalForm())
            {
                form.MainDataSource = container.MainDataSource;
                form.JoinItems = container.JoinItems;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    container.MainDataSource = form.MainDataSource;
                    // JoinItems is read-only; its entries are replaced in place.
                    container.JoinItems.Clear();
                    foreach (JoinItem item in form.JoinItems)
                    {
                        container.JoinItems.Add(item);
                    }
                    // One editor serves both properties. The MainDataSource property gets the data
                    // source back; any other property gets the join collection.
                    return context.PropertyDescriptor != null && context.PropertyDescriptor.Name == "MainDataSource" ? (object)container.MainDataSource : container.JoinItems;
                }
            }
            return value;
        }
    }
}
