using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace xf074Appli.Tests
{
    /// <summary>
    /// Starts the instrument's stand-in (stubs/Instrument/run.sh) on its own ports folder, which the
    /// program's device list reads through XF074_PORTS, and stops it again.
    /// </summary>
    public sealed class InstrumentStandIn : IDisposable
    {
        public readonly string Ports = Path.Combine(Path.GetTempPath(), "xf074-ports-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        public readonly string Name;
        private readonly Process process;

        public InstrumentStandIn(string scene = "scene=sample", string name = "COM7")
        {
            Name = name;
            Directory.CreateDirectory(Ports);
            Scene(scene);
            var info = new ProcessStartInfo("bash", Path.Combine(Repository, "stubs", "Instrument", "run.sh") + " " + name)
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            };
            info.EnvironmentVariables["XF074_PORTS"] = Ports;
            info.EnvironmentVariables.Remove("LD_PRELOAD");
            process = Process.Start(info);
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            Environment.SetEnvironmentVariable("XF074_PORTS", Ports);
            for (int i = 0; i < 200 && !File.Exists(Path.Combine(Ports, name)); i++)
            {
                Thread.Sleep(50);
            }
            if (!File.Exists(Path.Combine(Ports, name)))
            {
                throw new InvalidOperationException("the instrument's stand-in did not start");
            }
            // One scan as the program makes it, so that the stand-in's first replies (slow while
            // mono compiles it) do not miss the 50 ms the program's scan waits.
            new Communication.Comport().GetComportNames();
        }

        public static string Repository
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(dir.FullName, "xf074Appli.slnx"))) dir = dir.Parent;
                return dir.FullName;
            }
        }

        /// <summary>Rewrites the scene file (key=value lines); the stand-in reads it on its next line.</summary>
        public void Scene(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Ports, Name + ".scene"), lines);
        }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(5000);
            Environment.SetEnvironmentVariable("XF074_PORTS", null);
            try { Directory.Delete(Ports, true); } catch (IOException) { }
        }
    }
}
