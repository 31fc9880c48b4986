/*
 * Factors a square complex matrix into lower and upper triangular parts once, when the object is
 * constructed, and then solves linear systems with those factors. The constructor copies the input
 * and calls Decompose, which eliminates with scaled partial pivoting and stores the determinant.
 * Solve then reuses the stored factors and row order for each right-hand side. Rows are never
 * moved in storage: index_ records which stored row serves as each logical row, and both Decompose
 * and Solve read rows through it.
 */
using System;
using System.Linq;
using System.Numerics;

namespace Zentelix.Numeric
{
    public class ComplexLuDecomposition
    {
        private int order_;
        private Complex[,] lu_;
        private Complex[] x_;
        /// <summary>
        /// Logical row i is stored in row index_[i]. It starts as the identity order, and Decompose
        /// only swaps its entries.
        /// </summary>
        private int[] index_;
        /// <summary>
        /// Null when elimination met an all-zero remaining row or a zero pivot, in which case Solve
        /// returns null.
        /// </summary>
        private Complex? det_;


        public ComplexLuDecomposition(Complex[,] a)
        {
            this.order_ = a.GetLength(0);
            this.lu_ = new Complex[this.order_, this.order_];
            this.x_ = new Complex[this.order_];
            this.index_ = Enumerable.Range(0, this.order_).ToArray();
            // Copies all elements in row-major order, so the input is taken to be square, with as
            // many columns as rows.
            Array.Copy(a, this.lu_, a.Length);
            this.det_ = this.Decompose();
        }

        private Complex? Decompose()
        {
            Complex d = Complex.One;
            for (int j = 0; j < this.order_ - 1; j++)
            {
                int pivotRow = j;
                double av = 0.0;
                for (int i = j; i < this.order_; i++)
                {
                    int k = this.index_[i];
                    // Each candidate's magnitude is divided by the largest magnitude left in its
                    // row, so a row is not favoured just because all its entries are large.
                    double ai = this.GetRow(k, j).Max(x => Complex.Abs(x));
                    if (ai == 0.0) { return null; }
                    double aj = Complex.Abs(this.lu_[k, j]) / ai;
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
                    // Each row swap flips the sign of the determinant.
                    d = -d;
                }

                Complex pivot = this.lu_[p, j];
                if (pivot == 0.0) { return null; }

                for (int i = j + 1; i < this.order_; i++)
                {
                    int k = this.index_[i];
                    this.lu_[k, j] /= pivot;
                    for (int m = j + 1; m < this.order_; m++)
                    {
                        this.lu_[k, m] -= this.lu_[k, j] * this.lu_[p, m];
                    }
                }
            }

            for (int i = 0; i < this.order_; i++)
            {
                d *= this.lu_[this.index_[i], i];
            }
            return d;
        }

        public Complex[] Solve(params Complex[] b)
        {
            if (!this.det_.HasValue) { return null; }

            for (int i = 0; i < this.order_; i++)
            {
                int p = this.index_[i];
                for (int j = 0; j < i; j++)
                {
                    // This overwrites entries of the caller's b.
                    b[p] -= this.lu_[p, j] * this.x_[j];
                }
                this.x_[i] = b[p];
            }
            for (int i = this.order_ - 1; i >= 0; i--)
            {
                int p = this.index_[i];
                for (int j = i + 1; j < this.order_; j++)
                {
                    this.x_[i] -= this.lu_[p, j] * this.x_[j];
                }
                this.x_[i] /= this.lu_[p, i];
            }
            // Returns the instance's own buffer, so the next call to Solve overwrites this result.
            return this.x_;
        }

        public Complex? Det { get { return this.det_; } }

        private Complex[] GetRow(int index, int pos)
        {
            Complex[] ret = new Complex[this.order_ - pos];
            for (int i = pos; i < this.order_; i++)
            {
                ret[i - pos] = this.lu_[index, i];
            }
            return ret;
        }
    }
}
