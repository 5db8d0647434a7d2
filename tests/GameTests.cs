using Assets._Scripts;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class GameTests
    {
        [Fact]
        public void NumberCheckShowsEveryValueShort()
        {
            Assert.Equal("0.1", DoubleToString.NumberCheck(0.1));
            Assert.Equal("150", DoubleToString.NumberCheck(150));
            Assert.Equal("29.87", DoubleToString.NumberCheck(29.87));
            Assert.Equal("1.5K", DoubleToString.NumberCheck(1500));
            Assert.Equal("2.64M", DoubleToString.NumberCheck(2640000));
            Assert.Equal("1T", DoubleToString.NumberCheck(1e12));
            Assert.Equal("1aa", DoubleToString.NumberCheck(1e15));
            Assert.Equal("22bh", DoubleToString.NumberCheck(2.2e115));
        }
    }
}
