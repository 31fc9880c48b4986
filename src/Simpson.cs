/*
 * Approximates a definite integral with composite Simpson's rule. One overload samples a function
 * over n equal intervals; the other sums n precomputed samples spaced h apart.
 */
using System;

namespace Zentelix.Numeric
{
    /// <summary>
    /// Provides an implementation of the Simpson method for numerical quadrature.
    /// </summary>
    public static class Simpson
    {
        public static double Execute(Func<double, double> fx, int n, double x1, double x2)
        {
            // With n = 2 this reduces to (f(x1) + 4f(x1+h) + f(x2))h/3.
            double h = (x2 - x1) / n;
            double s3 = 0.0;
            for (int i = 2; i < n; i += 2)
            {
                s3 += fx(x1 + i * h);
            }
            double s1 = 0.0;
            for (int i = 2; i <= n; i += 2)
            {
                s1 += fx(x1 + (i - 1) * h);
            }
            return (fx(x1) + fx(x2) + 2 * s3 + 4 * s1) * h / 3;
        }

        /// <summary>
        /// Here n counts samples, not intervals. For example, n = 5 gives (fn[0] + 4fn[1] + 2fn[2]
        /// + 4fn[3] + fn[4])h/3.
        /// </summary>
        public static double Execute(double[] fn, double h, int n)
        {
            double s3 = 0.0;
            for (int i = 2; i < n - 1; i += 2)
            {
                s3 += fn[i];
            }
            double s1 = 0.0;
            for (int i = 1; i < n; i += 2)
            {
                s1 += fn[i];
            }
            return (fn[0] + fn[n - 1] + 2 * s3 + 4 * s1) * h / 3;
        }
    }
}
