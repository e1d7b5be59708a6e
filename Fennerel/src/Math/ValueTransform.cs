namespace Fennerel.Math
{
    /// <summary>
    /// 数值变换
    /// </summary>
    public static class ValueTransform
    {
        /// <summary>
        /// 将数值截断为精度的整数倍（向零截断）
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="precision">精度，如 0.01</param>
        /// <returns>截断后的数值</returns>
        public static double DecimalTrim(double value, double precision)
        {
            // Callers add half a step first to round. The product is rounded to 10 places so
            // that 346 * 0.01 reads 3.46 and not 3.4600000000000004.
            return System.Math.Round(System.Math.Truncate(value / precision) * precision, 10);
        }

        /// <summary>
        /// 将数值截断为精度的整数倍（向零截断）
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="precision">精度，如 0.01</param>
        /// <returns>截断后的数值</returns>
        public static float DecimalTrim(float value, float precision)
        {
            return (float)System.Math.Truncate(value / precision) * precision;
        }
    }
}
