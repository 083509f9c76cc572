// Stand-in for the analysis library RM2612Analysis (build skeleton; filled in its own issue).
using System;
using System.Threading;

namespace RM2612Analysis
{
    public static class VersionInfo
    {
        public static string VerInfo = "1.0.0.0";
    }

    public class ExtraCondLeastSqGn
    {
        public ExtraCondLeastSqGn(double MatThick, double MatResCurrent, double MatResVolume, double Range,
            double[] Avg_volt, int LoopMax, double AccoPerMatRegiRange, double PitchMatX, double PitchMatY,
            double PalMatY, double PalMatX, double MatXsize, double MatYsize)
        {
        }
    }

    public class ResultDataLeastSqGN
    {
        public double ActMatResiOhmCm;
        public double InterfaceResiOhmCm2;
        public int ConvergIterationNum;
        public int ErrorCode;
        public double AdjustedCoefficientOfDetermination;
        public TimeSpan AnalysAndCreateMeshTime;
    }

    public class DebugDataLeastSqGN
    {
        public void OutputStepData(string path, string language)
        {
        }
    }

    public class CalcInterfaceActMatResiLeastSqGnXF074
    {
        public ResultDataLeastSqGN ResultDataLeastSqGN = new ResultDataLeastSqGN();
        public DebugDataLeastSqGN DebugDataLeastSqGN = new DebugDataLeastSqGN();

        public CalcInterfaceActMatResiLeastSqGnXF074(ExtraCondLeastSqGn cond, CancellationTokenSource cts)
        {
        }

        public void CalcInterfaceActmatResi(CancellationTokenSource cts, ref int progress)
        {
        }

        public void CalcInterfaceActmatResi(double matRes, double intRes, CancellationTokenSource cts, ref int progress)
        {
        }
    }
}
