using System;

namespace Fennerel.Measurement
{
    /// <summary>
    /// Names the unit a length property is stored in, for the unit converters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class LengthUnitAttribute : Attribute
    {
        string _UnitName;

        public LengthUnitAttribute(string unitName)
        {
            _UnitName = unitName;
        }

        public string UnitName
        {
            get { return _UnitName; }
        }
    }
}
