using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using Fennerel.Measurement;
using Xunit;

namespace Fennerel.Tests
{
    public class MeasurementTests
    {
        /// <summary>
        /// Supplies only the property descriptor; every other member answers null, true or nothing.
        /// </summary>
        private class PropertyContext : ITypeDescriptorContext
        {
            public PropertyContext(PropertyDescriptor property) { PropertyDescriptor = property; }
            public PropertyDescriptor PropertyDescriptor { get; private set; }
            public IContainer Container { get { return null; } }
            public object Instance { get { return null; } }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
            public object GetService(Type serviceType) { return null; }
        }

        [Fact]
        public void GridShowsMillimetresInInchesAndReadsThemBack()
        {
            // UnitBase.LengthUnit and the thread culture are shared by all tests, so both are
            // saved here and restored in finally.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            UnitBase unit = UnitBase.LengthUnit;
            string current = unit.Currnet, display = unit.DisplayName;
            try
            {
                // With the invariant culture, the list separator is "," and the decimal point is
                // ".", as the expected strings assume.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                unit.Currnet = "Inch";
                unit.DisplayName = "in";

                TypeConverter sizeConverter = TypeDescriptor.GetConverter(typeof(LengthSize));
                // Millimetres are shown in inches: 25.4 mm is 1 in and 63.5 mm is 2.5 in.
                Assert.Equal("1, 2.5 in", sizeConverter.ConvertTo(new LengthSize(25.4, 63.5), typeof(string)));

                PropertyDescriptor width = TypeDescriptor.GetProperties(typeof(LengthSize))["Width"];
                // Reading back converts to millimetres: 2 in is 2 x 25.4 = 50.8 mm, compared to 9
                // decimal places.
                Assert.Equal(50.8, (double)width.Converter.ConvertFrom(new PropertyContext(width), null, "2 in"), 9);
            }
            finally
            {
                unit.Currnet = current;
                unit.DisplayName = display;
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
