using System.Reflection;

namespace RennoVia
{
    /// <summary>
    /// Whether TemplatesForm picks a template to open or a place to save one.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum TemplateOperateType
    {
        Open,
        Save
    }
}
