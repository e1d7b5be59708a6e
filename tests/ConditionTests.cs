using System;
using Fennerel.Math;
using Xunit;

namespace Fennerel.Tests
{
    public class ConditionTests
    {
        [Fact]
        public void JudgeComparesTheValueWithTheParameters()
        {
            Assert.True(new ControlCondition(typeof(int), DataCompareSign.GreaterThan, 3, null).Judge(5));
            Assert.False(new ControlCondition(typeof(int), DataCompareSign.Between, 10, 1).Judge(11));
            // An int value cannot be compared with a double parameter.
            Assert.Throws<ArgumentException>(() => new ControlCondition(typeof(double), DataCompareSign.Equal, 5.0, null).Judge(5));
        }
    }
}
