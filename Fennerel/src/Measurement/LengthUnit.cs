using System;
using System.Reflection;

namespace Fennerel.Measurement
{
    /// <summary>
    /// Length units: "Millimeter" and "Inch". Starts in millimetres.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class LengthUnit : UnitBase
    {
        public LengthUnit()
            : base("Millimeter")
        {
            // The display name matches the starting unit.
            this.DisplayName = "mm";
        }

        public override double ConvertUnit(string source, double value, string destination)
        {
            // The conversion goes through millimetres. 2 Inch to Millimeter = 2 * 25.4 / 1 = 50.8;
            // 127 Millimeter to Inch = 127 / 25.4 = 5.
            return value * Millimeters(source) / Millimeters(destination);
        }

        public override float ConvertUnit(string source, float value, string destination)
        {
            // The float is computed in double and rounded only at the end.
            return (float)ConvertUnit(source, (double)value, destination);
        }

        /// <summary>
        /// Millimetres in one of the given unit.
        /// </summary>
        private static double Millimeters(string unit)
        {
            switch (unit)
            {
                case "Millimeter":
                    return 1.0;
                case "Inch":
                    return 25.4;
                default:
                    // Any other name throws, including "inch" in lower case or null.
                    throw new NotSupportedException(unit);
            }
        }
    }
}
