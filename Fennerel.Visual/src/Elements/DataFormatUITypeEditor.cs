using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Fennerel.Comment;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 数据格式的种类。
    /// </summary>
    public enum FormatType
    {
        [DisplayNameByCulture("FormatType_General_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        General,
        [DisplayNameByCulture("FormatType_Number_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        Number,
        [DisplayNameByCulture("FormatType_Currency_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        Currency,
        [DisplayNameByCulture("FormatType_Percentage_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        Percentage,
        [DisplayNameByCulture("FormatType_Fixed_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        Fixed,
        [DisplayNameByCulture("FormatType_Expr_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        Expr
    }

    /// <summary>
    /// 属性表中选择数据格式的编辑器：列出格式的种类，选中后给出 .NET 的格式字符串（"N2"、"C2"……）。
    /// 表达式（Expr）保留在属性表中输入的格式字符串。
    /// </summary>
    public class DataFormatUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// Entries are picked by list position, so entry i must match the i-th member of
        /// FormatType. Expr has index 5, one past the end, so choosing it keeps the current value.
        /// </summary>
        private static readonly string[] formats = new string[] { "", "N2", "C2", "P2", "F2" };

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the Windows Forms editor service no drop-down can be shown, so the value
            // comes back untouched.
            IWindowsFormsEditorService service = provider == null ? null : provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (service == null)
            {
                return value;
            }
            ListBox list = new ListBox();
            list.BorderStyle = BorderStyle.None;
            foreach (Liaison item in CommentCatch.CatchEnumName(typeof(FormatType)))
            {
                list.Items.Add(item.DisplayName);
            }
            // A click closes the drop-down, which lets DropDownControl return and the selection be
            // read.
            list.Click += delegate { service.CloseDropDown(); };
            service.DropDownControl(list);
            // SelectedIndex is -1 when the drop-down closes with nothing chosen. That case, and
            // Expr, leave the value unchanged.
            if (list.SelectedIndex >= 0 && list.SelectedIndex < formats.Length)
            {
                return formats[list.SelectedIndex];
            }
            return value;
        }
    }
}
