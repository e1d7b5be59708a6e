using System.Collections.Generic;
using Fennerel.Math;
using Xunit;

namespace Fennerel.Tests
{
    public class MultiAryTests
    {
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
            MultiAry ary = Decimal("0199");
            ary.Add(1);
            Assert.Equal("200", ary.Value);
        }

        [Fact]
        public void SymbolWithoutRuleIsRefused()
        {
            Assert.Throws<KeyNotFoundException>(() => Decimal("12A"));
        }
    }
}
