/*
 * Checks ComplexLuDecomposition against hand-worked cases: a 3×3 solve, determinants with and
 * without a zero leading pivot, null results for singular matrices, and results that ignore later
 * edits to the caller's array. Complex values are compared by the modulus of their difference.
 */
using System.Numerics;
using Xunit;
using Zentelix.Numeric;

namespace Zentelix.Numeric.Tests
{
    public class ComplexLuDecompositionTests
    {
        private const double Tolerance = 1e-10;

        private static void AssertClose(Complex expected, Complex actual)
        {
            Assert.True(Complex.Abs(expected - actual) < Tolerance, "expected " + expected + ", got " + actual);
        }

        [Fact]
        public void SolveGivesTheSolution()
        {
            Complex i = Complex.ImaginaryOne;
            Complex[,] a = { { 1, i, 0 }, { 2, 1, 1 }, { 0, 1 - i, 3 } };
            // Row 1 checks as 1·(1 − i) + i·(2 + i) = i, and rows 2 and 3 give 5 − i and 6 − i the
            // same way.
            Complex[] x = new ComplexLuDecomposition(a).Solve(i, 5 - i, 6 - i);
            AssertClose(1 - i, x[0]);
            AssertClose(2 + i, x[1]);
            AssertClose(1, x[2]);
        }

        [Fact]
        public void DetWithZeroFirstPivot()
        {
            Complex i = Complex.ImaginaryOne;
            AssertClose(1 - 2 * i, new ComplexLuDecomposition(new Complex[,] { { 1, i }, { 2, 1 } }).Det.Value);
            ComplexLuDecomposition swapped = new ComplexLuDecomposition(new Complex[,] { { 0, i }, { 2, 1 } });
            // The zero at [0, 0] forces a row exchange, and the expected 0·1 − i·2 = −2i checks
            // that the determinant's sign accounts for it.
            AssertClose(-2 * i, swapped.Det.Value);
            Complex[] x = swapped.Solve(1, 2 + i);
            AssertClose(1 + i, x[0]);
            AssertClose(-i, x[1]);
        }

        public static TheoryData<Complex[,]> SingularMatrices = new TheoryData<Complex[,]>
        {
            new Complex[,] { { 1, 2, 3 }, { 2, 4, 6 }, { 0, 1, 1 } },
            new Complex[,] { { 0, 1 }, { 0, 2 } },
        };

        [Theory]
        [MemberData(nameof(SingularMatrices))]
        public void SingularMatrixGivesNull(Complex[,] a)
        {
            ComplexLuDecomposition lu = new ComplexLuDecomposition(a);
            Assert.Null(lu.Det);
            // An all-zero right-hand side still has solutions, yet a singular matrix must give
            // null.
            Assert.Null(lu.Solve(new Complex[a.GetLength(0)]));
        }

        [Fact]
        public void OrderOneAndLaterChangesToTheCallersArray()
        {
            Complex[,] a = { { new Complex(0, 2) } };
            ComplexLuDecomposition lu = new ComplexLuDecomposition(a);
            // The edit must not reach the decomposition: det stays 2i and (2 + 4i)/(2i) = 2 − i.
            a[0, 0] = 1;
            AssertClose(new Complex(0, 2), lu.Det.Value);
            AssertClose(new Complex(2, -1), lu.Solve(new Complex(2, 4))[0]);
        }
    }
}
