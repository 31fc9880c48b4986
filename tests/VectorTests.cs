/*
 * Checks Vector's elementwise operators, scaling from either side and division, Copy and Clear,
 * and that the copy constructor makes an independent vector.
 */
using Xunit;
using Zentelix.Numeric;

namespace Zentelix.Numeric.Tests
{
    public class VectorTests
    {
        [Fact]
        public void Arithmetic()
        {
            Vector a = new Vector(1.0, 2.0);
            Vector b = new Vector(3.0, 5.0);
            Assert.Equal(new[] { -1.0, -2.0 }, (-a).ToArray());
            Assert.Equal(new[] { 4.0, 7.0 }, (a + b).ToArray());
            Assert.Equal(new[] { 2.0, 3.0 }, (b - a).ToArray());
            Assert.Equal(new[] { 2.0, 4.0 }, (2 * a).ToArray());
            Assert.Equal(new[] { 3.0, 6.0 }, (a * 3).ToArray());
            Assert.Equal(new[] { 1.5, 2.5 }, (b / 2).ToArray());
            // c starts as a copy of a, so Copy(b) must replace each element, and Clear then zeroes
            // both.
            Vector c = new Vector(a);
            c.Copy(b);
            Assert.Equal(new[] { 3.0, 5.0 }, c.ToArray());
            c.Clear();
            Assert.Equal(new[] { 0.0, 0.0 }, c.ToArray());
        }

        [Fact]
        public void CopyConstructorDoesNotShareElements()
        {
            Vector a = new Vector(1.0, 2.0);
            Vector copy = new Vector(a);
            // Clearing the source afterwards must leave the copy's (1, 2) intact.
            a.Clear();
            Assert.Equal(new[] { 1.0, 2.0 }, copy.ToArray());
        }
    }
}
