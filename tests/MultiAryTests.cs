using System.Collections.Generic;
using Fennerel.Math;
using Xunit;

namespace Fennerel.Tests
{
    public class MultiAryTests
    {
        /// <summary>
        /// Base ten with digit i written as '0' + i. The rules must be added before Value is set,
        /// because a symbol with no rule throws KeyNotFoundException.
        /// </summary>
        private static MultiAry Decimal(string value)
        {
            MultiAry ary = new MultiAry();
            for (int i = 0; i < 10; i++)
            {
                ary.AddRule(i, (char)('0' + i));
            }
            ary.Value = value;
            return ary;
        }

        [Fact]
        public void AddCarriesAcrossDigits()
        {
            // 199 + 1 carries through two digits, and the leading zero does not survive: "200".
            MultiAry ary = Decimal("0199");
            ary.Add(1);
            Assert.Equal("200", ary.Value);
        }

        [Fact]
        public void AShorterNumberIsAddedAndSubtractedAtTheUnitsDigit()
        {
            MultiAry ary = Decimal("95");
            // 95 + 7 carries into a new top digit, giving 102.
            ary.Add(Decimal("7"));
            Assert.Equal("102", ary.Value);
            ary.Subtract(Decimal("2"));
            Assert.Equal("100", ary.Value);
            // Zero held as no digits, as Calibrate leaves it, still takes an addition.
            MultiAry zero = Decimal("");
            zero.Add(5);
            Assert.Equal("5", zero.Value);
        }

        [Fact]
        public void SymbolWithoutRuleIsRefused()
        {
            Assert.Throws<KeyNotFoundException>(() => Decimal("12A"));
        }
    }
}
