/*
 * Runs the numeric library on small problems with known answers and prints each result. One real
 * decomposition is reused for solving, the determinant and the inverse, and a complex one for
 * solving and the determinant. Simpson's rule is applied to a function and to samples, and an
 * oscillator is stepped to t = 1.
 */
using System;
using System.Numerics;
using Zentelix.Numeric;

namespace Zentelix.Numeric.Example
{
    public static class Program
    {
        public static void Main()
        {
            LuDecomposition lu = new LuDecomposition(new double[,] { { 2, 1 }, { 1, 3 } });
            // For [[2, 1], [1, 3]] the determinant is 2·3 − 1·1 = 5, and Cramer's rule gives (9 −
            // 5)/5 = 0.8 and (10 − 3)/5 = 1.4.
            Console.WriteLine("x = " + string.Join(", ", lu.Solve(3, 5)));
            Console.WriteLine("det = " + lu.Det);
            double[,] inv = lu.GetInverse();
            Console.WriteLine("inverse = [[" + inv[0, 0] + ", " + inv[0, 1] + "], [" + inv[1, 0] + ", " + inv[1, 1] + "]]");

            ComplexLuDecomposition clu = new ComplexLuDecomposition(new Complex[,] { { 1, Complex.ImaginaryOne }, { 2, 1 } });
            // Here det = 1 − 2i and both Cramer numerators are also 1 − 2i, so z = (1, 1).
            Console.WriteLine("z = " + string.Join(", ", clu.Solve(new Complex(1, 1), 3)));
            Console.WriteLine("complex det = " + clu.Det);

            Console.WriteLine("integral of sin over [0, pi] = " + Simpson.Execute(Math.Sin, 10, 0, Math.PI));
            // The samples are x² at steps of 0.25, so the result should be 1/3.
            Console.WriteLine("integral of samples of x^2 over [0, 1] = " + Simpson.Execute(new double[] { 0, 0.0625, 0.25, 0.5625, 1 }, 0.25, 5));

            // u'' = -u as (u, u'), from (1, 0) to t = 1: about (cos 1, -sin 1).
            RungeHigher rk = new RungeHigher(0.1, 0, new Vector(1.0, 0.0), (u, t) => new Vector(u[1], -u[0]));
            // This is a placeholder that each pass replaces with the state after one more step of
            // 0.1, so ten passes end at t = 1.
            Vector state = new Vector(2);
            for (int i = 0; i < 10; i++)
            {
                state = rk.ToNextStep();
            }
            Console.WriteLine("u(1) = " + string.Join(", ", state.ToArray()));
        }
    }
}
