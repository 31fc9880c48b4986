using Xunit;
using Zentelix.Numeric;

namespace Zentelix.Numeric.Tests
{
    public class SimpsonTests
    {
        // Simpson's rule is exact for cubics, so any misplaced point or weight shows.

        [Fact]
        public void IntegratesAFunction()
        {
            Assert.Equal(20.0, Simpson.Execute(x => x * x * x, 4, 1.0, 3.0), 1e-12);
        }

        [Fact]
        public void IntegratesSamples()
        {
            double[] fn = { 0.0, 0.125, 1.0, 3.375, 8.0 };
            Assert.Equal(4.0, Simpson.Execute(fn, 0.5, 5), 1e-12);
        }
    }
}
