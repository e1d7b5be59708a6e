/*
 * Two property-grid editors, one for an AutoText's base string and one for its rule string, each
 * opening AutoTextRuleForm modally with both current strings. On OK each writes the form's rules
 * to the AutoText with the base-string check paused, then returns its own edited value for the
 * grid to store. If the edited instance is not an AutoText, or the dialog is cancelled, the value
 * comes back unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 属性表中编辑自动文本基本字符串的编辑器：打开 AutoTextRuleForm。
    /// </summary>
    public class BaseStringUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A null context or an instance of another type gives null here, so the value passed
            // in is returned untouched.
            AutoText autoText = context != null ? context.Instance as AutoText : null;
            if (autoText == null)
            {
                return value;
            }
            using (AutoTextRuleForm form = new AutoTextRuleForm())
            {
                form.RuleString = autoText.RuleString;
                // A value that is not a string reaches the form as null.
                form.BaseString = value as string;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The rules go first with the base-string check paused, as EditContentMethod
                    // does, so a base string that fits only the new rules is accepted.
                    autoText.PauseCheckBaseString = true;
                    autoText.RuleString = form.RuleString;
                    // The check is back on before the base string is returned, so the grid's store
                    // of it is checked against the rules just written.
                    autoText.PauseCheckBaseString = false;
                    return form.BaseString;
                }
            }
            return value;
        }
    }

    /// <summary>
    /// 属性表中编辑自动文本规则字符串的编辑器：打开 AutoTextRuleForm。
    /// </summary>
    public class RuleStringUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            AutoText autoText = context != null ? context.Instance as AutoText : null;
            if (autoText == null)
            {
                return value;
            }
            using (AutoTextRuleForm form = new AutoTextRuleForm())
            {
                // As above, a non-string value shows as null in the form.
                form.RuleString = value as string;
                form.BaseString = autoText.BaseString;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The new base string is set after the grid has stored the rules; it is
                    // checked against them then.
                    autoText.PauseCheckBaseString = true;
                    autoText.RuleString = form.RuleString;
                    autoText.PauseCheckBaseString = false;
                    autoText.BaseString = form.BaseString;
                    // The grid stores this after the method returns; it equals the rules already
                    // written above.
                    return form.RuleString;
                }
            }
            return value;
        }
    }
}
