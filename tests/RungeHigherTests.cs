/*
 * Checks RungeHigher steps against exact solutions: a two-component oscillator after ten steps of
 * 0.1, and a time-dependent right side after two steps of 0.5, which must also leave the starting
 * vector unchanged.
 */
using System;
using Xunit;
using Zentelix.Numeric;

namespace Zentelix.Numeric.Tests
{
    public class RungeHigherTests
    {
        [Fact]
        public void StepsAnOscillatorToCosAndMinusSin()
        {
            RungeHigher rk = new RungeHigher(0.1, 0.0, new Vector(1.0, 0.0), (u, t) => new Vector(u[1], -u[0]));
            Vector u1 = new Vector(2);
            for (int i = 0; i < 10; i++)
            {
                u1 = rk.ToNextStep();
            }
            Assert.Equal(Math.Cos(1.0), u1[0], 1e-6);
            Assert.Equal(-Math.Sin(1.0), u1[1], 1e-6);
        }

        [Fact]
        public void TimeDependentFtAndTheStartingVectorUntouched()
        {
            // u' = 3t^2 from u(1) = 1 is u = t^3, which fourth-order steps follow exactly.
            Vector u0 = new Vector(1.0);
            // Two steps of 0.5 from t = 1 reach t = 2, where t³ = 8.
            RungeHigher rk = new RungeHigher(0.5, 1.0, u0, (u, t) => new Vector(3 * t * t));
            rk.ToNextStep();
            Assert.Equal(8.0, rk.ToNextStep()[0], 1e-12);
            Assert.Equal(1.0, u0[0]);
        }
    }
}
