using System.Reflection;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 标签的外形。LableDataLayer.LableShap 以整数保存它，默认 1（圆角矩形）。
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum LabelShap
    {
        /// <summary>
        /// 矩形
        /// </summary>
        Rectangle = 0,
        /// <summary>
        /// 圆角矩形，圆角半径为 FilletRadius
        /// </summary>
        RoundRectangle = 1,
        /// <summary>
        /// 椭圆
        /// </summary>
        Ellipse = 2
    }
}
