using System.Reflection;
using System.ComponentModel;


namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 水平对齐方式
    /// </summary>
    [Obfuscation(Exclude = true)]
    [TypeConverter(typeof(HorizontalAlignmentConverter))]
    [DefaultValue(HorizontalAlignment.NotSet)]
    public enum HorizontalAlignment
    {
        /// <summary>
        /// 未设置
        /// </summary>
        NotSet,
        /// <summary>
        /// 左对齐
        /// </summary>
        Left,
        /// <summary>
        /// 右对齐
        /// </summary>
        Right,
        /// <summary>
        /// 居中对齐
        /// </summary>
        Center
    }
}
