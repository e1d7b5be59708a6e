using System.ComponentModel;
using System.Reflection;

namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 垂直对齐方式
    /// </summary>
    [TypeConverter(typeof(VerticalAlignmentConverter))]
    [DefaultValue(NotSet)]
    [Obfuscation(Exclude=true)]
    public enum VerticalAlignment
    {
        /// <summary>
        /// 未设置
        /// </summary>
        NotSet,
        /// <summary>
        /// 上对齐
        /// </summary>
        Top,
        /// <summary>
        /// 下对其
        /// </summary>
        Bottom,
        /// <summary>
        /// 垂直居中对齐
        /// </summary>
        Center
    }
}
