/*
 * Wraps a double array as a fixed-length vector with element-wise arithmetic operators. Each
 * operator allocates a new Vector sized by its vector operand, while Clear and Copy change the
 * existing array. The struct holds only an array reference, so copies of a Vector share their
 * elements unless made through the copy constructor or ToArray.
 */
using System;
using System.Collections.Generic;

namespace Zentelix.Numeric
{
    public struct Vector
    {
        /// <summary>
        /// This is null in a default-constructed Vector, so its members then throw.
        /// </summary>
        private double[] v_;

        public Vector(int n)
        {
            this.v_ = new double[n];
        }

        public Vector(Vector x) : this(x.Length)
        {
            x.v_.CopyTo(this.v_, 0);
        }

        public Vector(params double[] x) : this(x.Length)
        {
            x.CopyTo(this.v_, 0);
        }

        public double this[int index]
        {
            get { return this.v_[index]; }
            // The setter is private, so outside code can change elements only through Clear or
            // Copy.
            private set { this.v_[index] = value; }
        }

        public int Length
        {
            get { return this.v_.Length; }
        }

        public void Clear()
        {
            Array.Clear(this.v_, 0, this.v_.Length);
        }

        public double[] ToArray()
        {
            double[] ret = new double[this.v_.Length];
            this.v_.CopyTo(ret, 0);
            return ret;
        }

        public void Copy(Vector x)
        {
            // Copies x over the start of this array. This vector must be at least as long as x,
            // and any extra trailing elements keep their values.
            x.v_.CopyTo(this.v_, 0);
        }

        #region operators

        public static Vector operator -(Vector x)
        {
            Vector ret = new Vector(x.Length);
            for (int i = 0; i < x.Length; i++)
            {
                ret[i] = -x[i];
            }
            return ret;
        }

        public static Vector operator +(Vector x1, Vector x2)
        {
            // The length comes from x1, so x2 must be at least as long, and any extra elements of
            // x2 are ignored.
            Vector ret = new Vector(x1.Length);
            for (int i = 0; i < x1.Length; i++)
            {
                ret[i] = x1[i] + x2[i];
            }
            return ret;
        }

        public static Vector operator -(Vector x1, Vector x2)
        {
            Vector ret = new Vector(x1.Length);
            for (int i = 0; i < x1.Length; i++)
            {
                ret[i] = x1[i] - x2[i];
            }
            return ret;
        }

        public static Vector operator *(double a1, Vector x2)
        {
            Vector ret = new Vector(x2.Length);
            for (int i = 0; i < x2.Length; i++)
            {
                ret[i] = a1 * x2[i];
            }
            return ret;
        }

        public static Vector operator *(Vector x1, double a2)
        {
            Vector ret = new Vector(x1.Length);
            for (int i = 0; i < x1.Length; i++)
            {
                ret[i] = x1[i] * a2;
            }
            return ret;
        }

        public static Vector operator /(Vector x1, double a2)
        {
            Vector ret = new Vector(x1.Length);
            for (int i = 0; i < x1.Length; i++)
            {
                ret[i] = x1[i] / a2;
            }
            return ret;
        }
        #endregion
    }
}
