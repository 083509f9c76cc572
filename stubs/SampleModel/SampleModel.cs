// Shared model of the stand-ins: compiled into the instrument's stand-in (stubs/Instrument) and
// into the analysis library's stand-in (stubs/RM2612Analysis), so the readings the one produces
// are the readings the other fits. It is the model of /work/shared/DEVICE.md ("A stand-in that
// lets every operation reach its normal end"):
//   composite layer (rho, t) on a collector (rho_c, t_c), interface resistance Ri;
//   Rs = rho/t, Rc = rho_c/t_c, lambda = sqrt((Ri + rho*t) / (Rs + Rc));
//   G(r) = [Rs^2 K0(r'/lambda) - Rs*Rc*ln(r'/p)] / (2 pi (Rs + Rc)), r' = max(r, a)
//     (surface potential per ampere at distance r from a point source);
//   4-wire reading (s, k) = phi(S_s) - phi(B_k + a), phi(P) = G(|P - A_k|) - G(|P - B_k|);
//   2-wire spreading resistance = Rs^2 K0(a/lambda) / (2 pi (Rs + Rc)).
// Inputs are in the program's units (ohm cm, um, ohm cm2); inside everything is SI (m, ohm m,
// ohm m2), and every result is in ohms.
// Example of DEVICE.md (rho 1, t 50, Ri 0.05, rho_c 2.7E-6, t_c 20): Rs 200 ohm, Rc 1.35E-3 ohm,
// lambda 0.166 mm, 4-wire readings 61.37 to 81.40 ohm, spreading resistance 71.39 ohm.
using System;

namespace StandIn
{
    internal sealed class SampleModel
    {
        public const double PitchM = 0.2e-3;        // p, lattice pitch of the probe: 0.2 mm
        public const double PinRadiusM = 20e-6;     // a, pin radius: 20 um

        private readonly double rs, rc, lambda;

        /// <param name="rho">composite resistivity [ohm cm]</param>
        /// <param name="tUm">composite thickness [um]</param>
        /// <param name="ri">interface resistance [ohm cm2]</param>
        /// <param name="rhoC">collector resistivity [ohm cm]</param>
        /// <param name="tcUm">collector thickness [um]</param>
        public SampleModel(double rho, double tUm, double ri, double rhoC, double tcUm)
        {
            double rhoM = rho * 1e-2, t = tUm * 1e-6, tc = tcUm * 1e-6;
            rs = rhoM / t;
            rc = rhoC * 1e-2 / tc;
            lambda = Math.Sqrt((ri * 1e-4 + rhoM * t) / (rs + rc));
        }

        /// <summary>Surface potential per ampere [ohm] at r [m] from a point source.</summary>
        public double G(double r)
        {
            r = Math.Max(r, PinRadiusM);
            return (rs * rs * K0(r / lambda) - rs * rc * Math.Log(r / PitchM)) / (2 * Math.PI * (rs + rc));
        }

        /// <summary>Four-wire reading [ohm] of sense pin s (0..24) with source pair k (0..9);
        /// reversed swaps the pair's in and out pins.</summary>
        public double FourWire(int s, int k, bool reversed)
        {
            double ax, ay, bx, by, sx, sy;
            SourcePos(reversed ? k + 10 : k, out ax, out ay);
            SourcePos(reversed ? k : k + 10, out bx, out by);
            SensePos(s, out sx, out sy);
            double d = Dist(ax, ay, bx, by);
            // the edge of the out pin, a from its centre towards the in pin
            double ex = bx + (ax - bx) * PinRadiusM / d, ey = by + (ay - by) * PinRadiusM / d;
            return Phi(sx, sy, ax, ay, bx, by) - Phi(ex, ey, ax, ay, bx, by);
        }

        /// <summary>Spreading resistance [ohm] under one pin, the sample's part of a 2-wire reading.</summary>
        public double TwoWireSpreading()
        {
            return rs * rs * K0(PinRadiusM / lambda) / (2 * Math.PI * (rs + rc));
        }

        private double Phi(double x, double y, double ax, double ay, double bx, double by)
        {
            return G(Dist(x, y, ax, ay)) - G(Dist(x, y, bx, by));
        }

        private static double Dist(double x1, double y1, double x2, double y2)
        {
            return Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
        }

        /// <summary>Sense pin s at column 1 + s div 5, row 1 + s mod 5 [m].</summary>
        public static void SensePos(int s, out double x, out double y)
        {
            x = (1 + s / 5) * PitchM;
            y = (1 + s % 5) * PitchM;
        }

        /// <summary>Source pin b (0..19) on the border of the 7x7 lattice [m].</summary>
        public static void SourcePos(int b, out double x, out double y)
        {
            int cx, cy;
            if (b < 5) { cx = 1 + b; cy = 0; }
            else if (b < 10) { cx = 0; cy = b - 4; }
            else if (b < 15) { cx = b - 9; cy = 6; }
            else { cx = 6; cy = b - 14; }
            x = cx * PitchM;
            y = cy * PitchM;
        }

        /// <summary>Modified Bessel function K0(x), x > 0 (polynomial approximations of
        /// Abramowitz and Stegun 9.8.1, 9.8.5 and 9.8.6; relative error below 1E-6).</summary>
        public static double K0(double x)
        {
            if (x <= 2.0)
            {
                double t = x / 3.75; t *= t;
                double i0 = 1.0 + t * (3.5156229 + t * (3.0899424 + t * (1.2067492
                    + t * (0.2659732 + t * (0.0360768 + t * 0.0045813)))));
                double y = x * x / 4.0;
                return -Math.Log(x / 2.0) * i0 + (-0.57721566 + y * (0.42278420 + y * (0.23069756
                    + y * (0.03488590 + y * (0.00262698 + y * (0.00010750 + y * 0.00000740))))));
            }
            double z = 2.0 / x;
            return Math.Exp(-x) / Math.Sqrt(x) * (1.25331414 + z * (-0.07832358 + z * (0.02189568
                + z * (-0.01062446 + z * (0.00587872 + z * (-0.00251540 + z * 0.00053208))))));
        }
    }
}
