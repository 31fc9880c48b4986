/*
 * Checks LuDecomposition on small real matrices with hand-checkable answers, to 10 decimal places.
 * It covers solving, the determinant's sign under row exchanges, the inverse through its product
 * with the matrix, a zero leading pivot, and null from Det, Solve and GetInverse for singular
 * input. It also covers order one and results that ignore later edits to the caller's array.
 */
using Xunit;
using Zentelix.Numeric;

namespace Zentelix.Numeric.Tests
{
    public class LuDecompositionTests
    {
        private const int Digits = 10;

        [Fact]
        public void SolveGivesTheSolution()
        {
            // Row 3 gives x0 = 6 directly, which leaves x1 + x2 = −8 and 3x1 + 2x2 = −1, so x1 =
            // 15 and x2 = −23.
            double[] x = new LuDecomposition(new double[,] { { 2, 1, 1 }, { 1, 3, 2 }, { 1, 0, 0 } }).Solve(4, 5, 6);
            Assert.Equal(6.0, x[0], Digits);
            Assert.Equal(15.0, x[1], Digits);
            Assert.Equal(-23.0, x[2], Digits);
        }

        [Fact]
        public void DetFlipsSignWithEachRowSwap()
        {
            // Expanding along the third row gives 1·(1·2 − 1·3) = −1. The next matrix swaps the
            // first two rows and so has det 1, and the order-two permutation matrix has det −1.
            Assert.Equal(-1.0, new LuDecomposition(new double[,] { { 2, 1, 1 }, { 1, 3, 2 }, { 1, 0, 0 } }).Det.Value, Digits);
            Assert.Equal(1.0, new LuDecomposition(new double[,] { { 1, 3, 2 }, { 2, 1, 1 }, { 1, 0, 0 } }).Det.Value, Digits);
            Assert.Equal(-1.0, new LuDecomposition(new double[,] { { 0, 1 }, { 1, 0 } }).Det.Value, Digits);
        }

        [Fact]
        public void GetInverseTimesTheMatrixIsTheIdentity()
        {
            double[,] a = { { 4, 7, 2 }, { 3, 6, 1 }, { 2, 5, 3 } };
            double[,] inverse = new LuDecomposition(a).GetInverse();
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    double sum = 0.0;
                    for (int k = 0; k < 3; k++)
                    {
                        sum += a[i, k] * inverse[k, j];
                    }
                    // Every entry of the product is checked against the identity, the zero entries
                    // included.
                    Assert.Equal(i == j ? 1.0 : 0.0, sum, Digits);
                }
            }
        }

        [Fact]
        public void ZeroFirstPivotIsSwappedAway()
        {
            // The solution (1, 2, 3) checks as 0 + 4 + 3 = 7, 1 + 2 + 3 = 6 and 2 + 0 + 9 = 11.
            double[] x = new LuDecomposition(new double[,] { { 0, 2, 1 }, { 1, 1, 1 }, { 2, 0, 3 } }).Solve(7, 6, 11);
            Assert.Equal(1.0, x[0], Digits);
            Assert.Equal(2.0, x[1], Digits);
            Assert.Equal(3.0, x[2], Digits);
        }

        public static TheoryData<double[,]> SingularMatrices = new TheoryData<double[,]>
        {
            new double[,] { { 1, 2, 3 }, { 2, 4, 6 }, { 0, 1, 1 } },
            new double[,] { { 0, 1 }, { 0, 2 } },
        };

        [Theory]
        [MemberData(nameof(SingularMatrices))]
        public void SingularMatrixGivesNull(double[,] a)
        {
            LuDecomposition lu = new LuDecomposition(a);
            Assert.Null(lu.Det);
            Assert.Null(lu.Solve(new double[a.GetLength(0)]));
            Assert.Null(lu.GetInverse());
        }

        [Fact]
        public void OrderOneMatrix()
        {
            LuDecomposition lu = new LuDecomposition(new double[,] { { 4 } });
            Assert.Equal(4.0, lu.Det.Value, Digits);
            Assert.Equal(2.0, lu.Solve(8)[0], Digits);
            Assert.Equal(0.25, lu.GetInverse()[0, 0], Digits);
        }

        [Fact]
        public void LaterChangesToTheCallersArrayHaveNoEffect()
        {
            double[,] a = { { 2, 1 }, { 1, 3 } };
            LuDecomposition lu = new LuDecomposition(a);
            // Had the edit reached the decomposition, det would be 100·3 − 1 = 299 instead of 5.
            a[0, 0] = 100;
            Assert.Equal(5.0, lu.Det.Value, Digits);
            Assert.Equal(0.8, lu.Solve(3, 5)[0], Digits);
        }
    }
}
