/*
 * Advances a system of first-order ODEs by one fixed time step per call, using the classical
 * fourth-order Runge–Kutta scheme. The constructor sets the step size, the start time and the
 * start state. Each ToNextStep call evaluates Ft four times, updates the stored state and time,
 * and returns the new state, so successive calls move forward in time.
 */
using System;

namespace Zentelix.Numeric
{
    /// <summary>
    /// Provides an implementation of an initial value problem for an ordinary differential equation using Runge-Kutta 4th order method.
    /// </summary>
    public class RungeHigher
    {
        private readonly Func<Vector, double, Vector> Ft_;

        private readonly double dt_;
        private readonly double dt2_;

        private double tn_;
        private Vector utn_;
        private Vector g1_;
        private Vector g2_;
        private Vector g3_;
        private Vector g4_;

        /// <param name="dt">time increment</param>
        /// <param name="tn">time</param>
        /// <param name="utn">u(t)=(u(t),v(t))^t</param>
        /// <param name="Ft">du(t)/dt=(du(t)/dt,dv(t)/dt)^t=Ft(u(t),t)</param>
        public RungeHigher(double dt, double tn, Vector utn, Func<Vector, double, Vector> Ft)
        {
            this.Ft_ = Ft;
            this.dt_ = dt;
            this.dt2_ = 0.5 * dt;
            this.tn_ = tn;
            this.utn_ = utn;
            this.g1_ = new Vector(utn.Length);
            this.g2_ = new Vector(utn.Length);
            this.g3_ = new Vector(utn.Length);
            this.g4_ = new Vector(utn.Length);
        }

        public Vector ToNextStep()
        {
            // Each g is already multiplied by dt, so the midpoint stages add half of the previous
            // g rather than half a step times a slope.
            this.g1_ = this.dt_ * this.Ft_(this.utn_, this.tn_);
            this.g2_ = this.dt_ * this.Ft_(this.utn_ + 0.5 * this.g1_, this.tn_ + this.dt2_);
            this.g3_ = this.dt_ * this.Ft_(this.utn_ + 0.5 * this.g2_, this.tn_ + this.dt2_);
            this.g4_ = this.dt_ * this.Ft_(this.utn_ + this.g3_, this.tn_ + this.dt_);
            // Combines the four increments with weights 1:2:2:1. The operators build a new Vector,
            // so the vector passed to the constructor is not written to.
            this.utn_ += (this.g1_ + 2 * (this.g2_ + this.g3_) + this.g4_) / 6;
            this.tn_ += this.dt_;
            return this.utn_;
        }
    }
}
