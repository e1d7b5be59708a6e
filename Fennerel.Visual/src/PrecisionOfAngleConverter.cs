using System;
using System.ComponentModel;

namespace Fennerel.Visual
{
    /// <summary>
    /// 旋转精度（度）的类型转换器：列出直角的二分之一、四分之一……直到最小精度。
    /// </summary>
    public class PrecisionOfAngleConverter : Fennerel.Math.Design.DoubleConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Each entry halves the one before, so 90 / 2^5 = 2.8125. The values are in degrees.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // 2.8125 degrees is the smallest step ActiveElement accepts (pi / 64).
            return new StandardValuesCollection(new double[] { 90.0, 45.0, 22.5, 11.25, 5.625, 2.8125 });
        }
    }
}
