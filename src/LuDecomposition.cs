/*
 * Solves real square linear systems, inverts the matrix and gives its determinant, all from one LU
 * factorization made in the constructor. Decompose eliminates column by column with scaled partial
 * pivoting. It leaves the unit-lower multipliers below the diagonal of lu_ and the upper factor on
 * and above it, with rows addressed through the permutation index_. Solve runs forward and then
 * back substitution on those factors, and GetInverse calls Solve once per unit vector. If
 * factorization stops early, det_ stays null and both Solve and GetInverse return null.
 */
using System;
using System.Linq;

namespace Zentelix.Numeric
{
    /// <summary>
    /// Provides a class to solve simultaneous linear equations
    /// with LU decomposition method including partial pivot selection.
    /// </summary>
    public class LuDecomposition
    {
        private int order_;
        private double[,] lu_;
        private double[] x_;
        private double? det_;
        private int[] index_;

        public LuDecomposition(double[,] a)
        {
            this.order_ = a.GetLength(0);
            this.lu_ = new double[this.order_, this.order_];
            this.x_ = new double[this.order_];
            this.index_ = Enumerable.Range(0, this.order_).ToArray();
            Array.Copy(a, this.lu_, a.Length);
            this.det_ = this.Decompose();
        }

        private double? Decompose()
        {
            double d = 1.0;
            // The loop ends before the last column, so the final pivot is not tested for zero. A
            // zero there shows up only as a zero determinant.
            for (int j = 0; j < this.order_ - 1; j++)
            {
                int pivotRow = j;
                double av = 0.0;
                // Example for column 0 with rows (3, 100) and (2, 1): the scaled ratios are 3/100
                // = 0.03 and 2/2 = 1, so the second row becomes the pivot even though 3 is larger
                // than 2. Ties keep the earlier row because the comparison is strict.
                for (int i = j; i < this.order_; i++)
                {
                    int k = this.index_[i];
                    double ai = this.GetRow(k, j).Max(x => Math.Abs(x));
                    // A remaining row with no nonzero entry from column j onward makes the matrix
                    // singular, so factorization stops with a null determinant.
                    if (ai == 0.0) { return null; }
                    double aj = Math.Abs(this.lu_[k, j]) / ai;
                    if (aj > av)
                    {
                        pivotRow = i;
                    }
                    av = Math.Max(aj, av);
                }

                int p = this.index_[pivotRow];
                if (pivotRow != j)
                {
                    this.index_[pivotRow] = this.index_[j];
                    this.index_[j] = p;
                    d = -d;
                }

                double pivot = this.lu_[p, j];
                if (pivot == 0.0) { return null; }

                for (int i = j + 1; i < this.order_; i++)
                {
                    int k = this.index_[i];
                    // The multiplier replaces the eliminated entry and becomes column j of the
                    // lower factor.
                    this.lu_[k, j] /= pivot;
                    for (int m = j + 1; m < this.order_; m++)
                    {
                        this.lu_[k, m] -= this.lu_[k, j] * this.lu_[p, m];
                    }
                }
            }

            for (int i = 0; i < this.order_; i++)
            {
                // The determinant is the swap sign times the product of the diagonal read in
                // permuted order. For [[0,1],[1,0]], one swap gives -1 and both diagonal entries
                // are 1, so the result is -1.
                d *= this.lu_[this.index_[i], i];
            }
            return d;
        }

        /// <param name="b">free vector</param>
        public double[] Solve(params double[] b)
        {
            if (!this.det_.HasValue) { return null; }

            // Forward substitution with the unit lower factor. x_ holds the intermediate vector
            // here, and b is read through the permutation and overwritten in place.
            for (int i = 0; i < this.order_; i++)
            {
                int p = this.index_[i];
                for (int j = 0; j < i; j++)
                {
                    b[p] -= this.lu_[p, j] * this.x_[j];
                }
                this.x_[i] = b[p];
            }
            // Back substitution with the upper factor, in the same buffer. It runs from the last
            // unknown upward, so every x_[j] it uses is already final.
            for (int i = this.order_ - 1; i >= 0; i--)
            {
                int p = this.index_[i];
                for (int j = i + 1; j < this.order_; j++)
                {
                    this.x_[i] -= this.lu_[p, j] * this.x_[j];
                }
                this.x_[i] /= this.lu_[p, i];
            }
            // Returns the instance's own buffer, so a later call overwrites it.
            return this.x_;
        }

        /// <returns>an inverse of input separated</returns>
        public double[,] GetInverse()
        {
            if (!this.det_.HasValue) { return null; }
            double[,] ret = new double[this.order_, this.order_];
            double[] b = new double[this.order_];
            for (int i = 0; i < this.order_; i++)
            {
                // b is reset on every pass because Solve changed it in place.
                for (int j = 0; j < this.order_; j++)
                {
                    b[j] = 0.0;
                }
                b[i] = 1.0;
                this.x_ = this.Solve(b);
                for (int j = 0; j < this.order_; j++)
                {
                    // The solution for the i-th unit vector is the i-th column of the inverse.
                    ret[j, i] = this.x_[j];
                }
            }
            return ret;
        }

        /// <returns>determinant of input</returns>
        public double? Det { get { return this.det_; } }

        private double[] GetRow(int index, int pos)
        {
            double[] ret = new double[this.order_ - pos];
            for (int i = pos; i < this.order_; i++)
            {
                ret[i - pos] = this.lu_[index, i];
            }
            return ret;
        }
    }
}
