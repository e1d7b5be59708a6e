/*
 * Holds a unit system's settings (current unit name, display suffix and rounding step) and exposes
 * one shared LengthUnit instance that the length converters read.
 */
using System;

namespace Fennerel.Measurement
{
    public abstract class UnitBase
    {
        /// <summary>
        /// Name of the unit the converters display in: ConvertTo converts into it and ConvertFrom
        /// converts out of it.
        /// </summary>
        string _Currnet;
        public string Currnet
        {
            get { return _Currnet; }
            set { _Currnet = value; }
        }

        string _DisplayName;
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        /// <summary>
        /// Step the converters round to; it is 0.01 unless set.
        /// </summary>
        double _Precision = 0.01;
        public double Precision
        {
            get { return _Precision; }
            set { _Precision = value; }
        }

        /// <summary>
        /// Created once per type. Changing its Currnet, DisplayName or Precision alters the text
        /// every converter produces.
        /// </summary>
        static LengthUnit _LengthUnit = new LengthUnit();
        public static LengthUnit LengthUnit
        {
            get { return _LengthUnit; }
        }

        public UnitBase()
        {
        }

        public UnitBase(string name)
        {
            this.Currnet = name;
        }

        /// <summary>
        /// Both base overloads throw NotImplementedException, so the instance used for conversion
        /// must override whichever overload it is called with.
        /// </summary>
        public virtual double ConvertUnit(string source,double value,string destination)
        {
            throw new NotImplementedException();
        }

        public virtual float ConvertUnit(string source, float value, string destination)
        {
            throw new NotImplementedException();
        }
    }
}
