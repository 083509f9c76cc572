// The analysis library's stand-in (RM2612Analysis). It fits the composite resistivity and the
// interface resistance of stubs/SampleModel/SampleModel.cs (the model the instrument's stand-in
// measures) to the program's 13-value trimmed potential profile, by Gauss-Newton least squares
// on ln(rho) and ln(Ri + rho t), each step damped (Levenberg-Marquardt) and limited to a decade.
// The public signatures are those the program is compiled against.
//
// Which points the 13 values are (src/Measurement/Measure.cs, FitRefPot and TrimAvgVolt):
// Std_volt[k, s] = Basic_volt[k, s] - Basic_volt[k, ref_k], and Trim_volt[k, v] takes the sense
// pins at the same place relative to pair k's in pin for every k. For pair 0 (in at pin 0, out at
// pin 10, reference sense 2) those pins are TrimSense below, so Avg_volt[v] =
// I * (R(TrimSense[v], 0) - R(2, 0)), I = Define.CURRENT[Meas_Range] (the Range argument).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using StandIn;

namespace RM2612Analysis
{
    public static class VersionInfo
    {
        public static string VerInfo = "1.0.0.0 (stand-in)";
    }

    public class ExtraCondLeastSqGn
    {
        internal readonly double MatThick;       // composite thickness [um]
        internal readonly double CollThick;      // collector thickness [um]
        internal readonly double CollRes;        // collector resistivity [ohm cm]
        internal readonly double Current;        // measuring current [A]
        internal readonly double[] AvgVolt;      // trimmed profile [V]
        internal readonly int LoopMax;
        internal readonly double Reduction;      // factor on every step

        // The pitch, mesh and area values are for a mesh the stand-in does not build.
        public ExtraCondLeastSqGn(double MatThick, double MatResCurrent, double MatResVolume, double Range,
            double[] Avg_volt, int LoopMax, double AccoPerMatRegiRange, double PitchMatX, double PitchMatY,
            double PalMatY, double PalMatX, double MatXsize, double MatYsize)
        {
            this.MatThick = MatThick;
            CollThick = MatResCurrent;
            CollRes = MatResVolume;
            Current = Range;
            AvgVolt = Avg_volt == null ? null : (double[])Avg_volt.Clone();
            this.LoopMax = LoopMax;
            Reduction = AccoPerMatRegiRange;
        }
    }

    public class ResultDataLeastSqGN
    {
        public double ActMatResiOhmCm;
        public double InterfaceResiOhmCm2;
        public int ConvergIterationNum;
        /// <summary>0 converged; 1 not converged within LoopMax; 2 unusable data or conditions;
        /// 3 singular normal equations; 4 cancelled; 5 the best fit needs Ri &lt;= 0.</summary>
        public int ErrorCode;
        public double AdjustedCoefficientOfDetermination;
        public TimeSpan AnalysAndCreateMeshTime;
    }

    public class DebugDataLeastSqGN
    {
        internal readonly List<double[]> Steps = new List<double[]>();   // iteration, rho, Ri, SSres

        public void OutputStepData(string path, string language)
        {
            StringBuilder sb = new StringBuilder("Iteration,Composite resistivity[ohm cm],Interface resistance[ohm cm^2],Residual sum of squares[ohm^2]\r\n");
            foreach (double[] st in Steps)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0},{1:E6},{2:E6},{3:E6}\r\n", (int)st[0], st[1], st[2], st[3]);
            }
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }
    }

    public class CalcInterfaceActMatResiLeastSqGnXF074
    {
        public ResultDataLeastSqGN ResultDataLeastSqGN = new ResultDataLeastSqGN();
        public DebugDataLeastSqGN DebugDataLeastSqGN = new DebugDataLeastSqGN();

        private static readonly int[] TrimSense = { 5, 6, 10, 11, 0, 1, 2, 3, 4, 13, 14, 8, 9 };
        private const int RefSense = 2;
        private const double Tolerance = 1e-7;      // converged when the Gauss-Newton step is below this
        private const double MaxStep = 2.3;         // largest change of either parameter per step (a decade)

        private readonly ExtraCondLeastSqGn cond;
        private double[] y;                         // measured profile [ohm]

        public CalcInterfaceActMatResiLeastSqGnXF074(ExtraCondLeastSqGn cond, CancellationTokenSource cts)
        {
            this.cond = cond;
        }

        public void CalcInterfaceActmatResi(CancellationTokenSource cts, ref int progress)
        {
            CalcInterfaceActmatResi(double.NaN, double.NaN, cts, ref progress);
        }

        public void CalcInterfaceActmatResi(double matRes, double intRes, CancellationTokenSource cts, ref int progress)
        {
            Stopwatch sw = Stopwatch.StartNew();
            ResultDataLeastSqGN r = ResultDataLeastSqGN = new ResultDataLeastSqGN();
            DebugDataLeastSqGN.Steps.Clear();
            r.ErrorCode = Fit(matRes, intRes, cts, ref progress);
            r.AnalysAndCreateMeshTime = sw.Elapsed;
        }

        private int Fit(double matRes, double intRes, CancellationTokenSource cts, ref int progress)
        {
            ResultDataLeastSqGN r = ResultDataLeastSqGN;
            if (!Usable())
            {
                return 2;
            }
            y = new double[TrimSense.Length];
            for (int v = 0; v < y.Length; v++)
            {
                y[v] = cond.AvgVolt[v] / cond.Current;
            }

            // p[0] = ln rho, p[1] = ln(Ri + rho t): the model's amplitude and decay length
            // depend on these nearly independently, so the steps stay well conditioned.
            double[] p = (matRes > 0 && intRes > 0) ? new[] { Math.Log(matRes), Math.Log(intRes + matRes * ThickCm) } : StartEstimate();
            double ss = SumSq(p);
            double mu = 1e-3;                       // damping of the step (Levenberg-Marquardt)
            int code = 1;
            for (int it = 1; it <= cond.LoopMax; it++)
            {
                if (cts != null && cts.IsCancellationRequested)
                {
                    code = 4;
                    break;
                }
                double[] a, g;
                Normal(p, out a, out g);
                double[] step = Solve(a, g, 0);
                if (step == null)
                {
                    code = 3;
                    break;
                }
                r.ConvergIterationNum = it;
                progress++;
                if (Math.Max(Math.Abs(step[0]), Math.Abs(step[1])) < Tolerance)
                {
                    code = 0;
                    DebugDataLeastSqGN.Steps.Add(new[] { it, Math.Exp(p[0]), Ri(p), ss });
                    break;
                }
                // the damped step, at most MaxStep, times the reduction factor; more damping
                // while it makes the fit worse
                for (int tries = 0; tries < 40; tries++, mu *= 4)
                {
                    double[] d = Solve(a, g, mu);
                    if (d == null)
                        continue;
                    double big = Math.Max(Math.Abs(d[0]), Math.Abs(d[1]));
                    double f = cond.Reduction * (big > MaxStep ? MaxStep / big : 1.0);
                    double[] q = { p[0] + f * d[0], p[1] + f * d[1] };
                    double ssq = SumSq(q);
                    if (ssq <= ss)
                    {
                        p = q;
                        ss = ssq;
                        mu = Math.Max(mu / 10, 1e-9);
                        break;
                    }
                }
                DebugDataLeastSqGN.Steps.Add(new[] { it, Math.Exp(p[0]), Ri(p), ss });
            }

            r.ActMatResiOhmCm = Math.Exp(p[0]);
            r.InterfaceResiOhmCm2 = Ri(p);
            if (code == 0 && !(r.InterfaceResiOhmCm2 > 0))
                code = 5;
            double mean = 0, sst = 0;
            foreach (double v in y) mean += v / y.Length;
            foreach (double v in y) sst += (v - mean) * (v - mean);
            int n = y.Length, np = 2;
            r.AdjustedCoefficientOfDetermination = 1.0 - (ss / (n - np - 1)) / (sst / (n - 1));
            return code;
        }

        private double ThickCm { get { return cond.MatThick * 1e-4; } }

        private double Ri(double[] p)
        {
            return Math.Exp(p[1]) - Math.Exp(p[0]) * ThickCm;
        }

        private bool Usable()
        {
            if (cond == null || cond.AvgVolt == null || cond.AvgVolt.Length < TrimSense.Length)
                return false;
            if (!(cond.Current > 0) || !(cond.MatThick > 0) || !(cond.CollThick > 0) || !(cond.CollRes >= 0)
                || cond.LoopMax < 1 || !(cond.Reduction > 0))
                return false;
            bool varies = false;
            for (int v = 0; v < TrimSense.Length; v++)
            {
                if (double.IsNaN(cond.AvgVolt[v]) || double.IsInfinity(cond.AvgVolt[v]))
                    return false;
                if (cond.AvgVolt[v] != cond.AvgVolt[0])
                    varies = true;
            }
            return varies;
        }

        private double[] Profile(double[] p)
        {
            // Ri may be negative here on the way; the model needs only Ri + rho t > 0
            SampleModel m = new SampleModel(Math.Exp(p[0]), cond.MatThick, Ri(p), cond.CollRes, cond.CollThick);
            double refR = m.FourWire(RefSense, 0, false);
            double[] f = new double[TrimSense.Length];
            for (int v = 0; v < f.Length; v++)
            {
                f[v] = m.FourWire(TrimSense[v], 0, false) - refR;
            }
            return f;
        }

        private double SumSq(double[] p)
        {
            double[] f = Profile(p);
            double s = 0;
            for (int v = 0; v < f.Length; v++)
            {
                s += (y[v] - f[v]) * (y[v] - f[v]);
            }
            return double.IsNaN(s) ? double.MaxValue : s;
        }

        // Normal equations of the Gauss-Newton step: a = J'J, g = J'(y - f), central-difference J.
        private void Normal(double[] p, out double[] a, out double[] g)
        {
            const double h = 1e-5;
            double[] f = Profile(p);
            double[][] jac = new double[2][];
            for (int j = 0; j < 2; j++)
            {
                double[] up = (double[])p.Clone(), dn = (double[])p.Clone();
                up[j] += h;
                dn[j] -= h;
                double[] fu = Profile(up), fd = Profile(dn);
                jac[j] = new double[f.Length];
                for (int v = 0; v < f.Length; v++) jac[j][v] = (fu[v] - fd[v]) / (2 * h);
            }
            a = new double[3];      // a00, a01, a11
            g = new double[2];
            for (int v = 0; v < f.Length; v++)
            {
                double res = y[v] - f[v];
                a[0] += jac[0][v] * jac[0][v];
                a[1] += jac[0][v] * jac[1][v];
                a[2] += jac[1][v] * jac[1][v];
                g[0] += jac[0][v] * res;
                g[1] += jac[1][v] * res;
            }
        }

        // Solves (a + mu diag(a)) step = g; null when singular.
        private static double[] Solve(double[] a, double[] g, double mu)
        {
            double a00 = a[0] * (1 + mu), a11 = a[2] * (1 + mu), a01 = a[1];
            double det = a00 * a11 - a01 * a01;
            if (double.IsNaN(det) || !(Math.Abs(det) > 1e-14 * a00 * a11))
                return null;
            return new[] { (a11 * g[0] - a01 * g[1]) / det, (a00 * g[1] - a01 * g[0]) / det };
        }

        // Coarse grid over rho 1E-4..1E+5 ohm cm and Ri + rho t 1E-6..1E+4 ohm cm2 (a quarter decade apart).
        private double[] StartEstimate()
        {
            double[] best = { 0, Math.Log(0.01) };
            double bestSs = double.MaxValue;
            for (double lr = -4; lr <= 5.001; lr += 0.25)
            {
                for (double li = -6; li <= 4.001; li += 0.25)
                {
                    double[] p = { lr * Math.Log(10), li * Math.Log(10) };
                    double s = SumSq(p);
                    if (s < bestSs)
                    {
                        bestSs = s;
                        best = p;
                    }
                }
            }
            return best;
        }
    }
}
