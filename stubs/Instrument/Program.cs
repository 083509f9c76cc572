// The instrument's stand-in: a resistance meter with its 45-pin multiplexer and probe (RM2611
// as the program sees it, /work/shared/DEVICE.md). It talks on stdin/stdout, which
// stubs/Instrument/run.sh makes the master side of a socat pseudo-terminal (the port the program
// opens is the slave side). Lines in end with LF (CR dropped); messages are
// split on ';', case-insensitive, leading ':' optional. Every query gets one reply (an unknown
// one gets 0 and a line on stderr), and the replies of one line go out as one line ending CR LF;
// commands get nothing.
//
// When the port is closed (no holder of the pty's slave side) replies not read are dropped.
// XF074_READY: a file it creates once it answers (run.sh publishes the port after that).
//
// Scene file: path in the environment variable XF074_SCENE (run.sh: $XF074_PORTS/COM<n>.scene),
// key=value lines, '#' starts a comment. Re-read when its modification time or size changes,
// checked on each line received. Keys:
//   scene    = sample | up | short | open | standard          (default sample)
//              sample: the model of stubs/SampleModel with rho, t, ri, rhoc, tc below
//              up: probe lifted; 2-wire ESR0 0x60, 4-wire ESR0 0x20 and ESR1 0x04, reply +9.9999E+37
//              short: short plate; 2-wire 0.3 ohm, 4-wire 1.0E-5 ohm on every pin
//              open: open fixture; every reading over range on every range (ESR0 0x40)
//              standard: the sample model with the standard's values (1, 50, 0.05, 2.7E-6, 20)
//   rho  = composite resistivity [ohm cm]   (1)        t  = composite thickness [um]  (50)
//   ri   = interface resistance [ohm cm2]   (0.05)     rhoc = collector resistivity [ohm cm] (2.7E-6)
//   tc   = collector thickness [um]         (20)       temp = temperature [deg C]  (23.5)
//   contact = contact resistance of each pin on 2-wire [ohm] (1)
//   pin_open = <pins>  these pins have no contact: 2-wire over range (ESR0 0x60) on every range;
//              4-wire readings through them ESR0 0x20, ESR1 0x03 (sense) or 0x04 (source)
//   pin_high = <pins>  2-wire reading of these pins is high_ohm (default 1E+5)
//              Pins are numbered as the program's contact scan (Cont_res index): 0..24 sense pin
//              0..24 (:SENS:TERM 1,n,n with n = pin+1), 25..44 source pin 0..19 (n = pin+6).
//              Several pins: comma-separated.
//   mux = 1      ESR1 0x10 (multiplexer fault) after every reading
//   err = 1      4-wire readings of sense pins 6, 8, 16 and 18 flagged ESR0 0x20 (40 of 250, more
//                than the default error tolerance of 10 %; pins the auto range does not read, no
//                reference pin, so with a larger tolerance the run still ends normally)
//   reverse = 1  the current leads of every source pair swapped (in at pin k+10, out at pin k):
//                the trimmed profile rises and the consistency check fails (one reversed pair
//                alone is averaged away by the other nine)
//   mute = 1     no reply at all
//   maker, serial, version  for *IDN? (STANDIN, 000001, 1.00): <maker>,RM2611,<serial>,V<version>
// Over range: a reading above range x 1.2 sets ESR0 0x40 and replies +9.9999E+37.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using StandIn;

namespace Instrument
{
    internal static class Program
    {
        const string OverRange = "+9.9999E+37";
        const double OverFactor = 1.2;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // state kept from the commands
        static int wire = 4, termA = 1, termB = 1;
        static double range = 100e3;
        static int esr0, esr1;

        // scene
        static string scenePath;
        static DateTime sceneTime;
        static long sceneLen = -1;
        static Dictionary<string, string> scene = new Dictionary<string, string>();
        static SampleModel model;

        static int Main(string[] args)
        {
            scenePath = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("XF074_SCENE");
            LoadScene();
            // Run every path once so that the first query of the port scan (50 ms) is not slowed
            // down by the JIT, then start from the power-on state.
            foreach (string m in new[] { "*IDN?", ":SENS:WIRE 2", ":SENS:TERM 1,1,1", "*CLS;:READ?",
                ":SENS:WIRE 4", ":SENS:RES:RANG 100", ":READ?", ":ESR0?", ":ESR1?", ":FETC:TEMP?" })
                Handle(m);
            wire = 4;
            termA = termB = 1;
            range = 100e3;
            esr0 = esr1 = 0;
            string ready = Environment.GetEnvironmentVariable("XF074_READY");
            if (!string.IsNullOrEmpty(ready))
                File.WriteAllText(ready, "");
            Stream output = Console.OpenStandardOutput();
            bool pty = ptsname(0) != IntPtr.Zero;
            bool closed = false;
            byte[] buf = new byte[4096];
            StringBuilder line = new StringBuilder();
            while (true)
            {
                int n = read(0, buf, (IntPtr)buf.Length);
                if (n < 0 && Marshal.GetLastWin32Error() == EINTR)
                    continue;
                if (n < 0 && pty && Marshal.GetLastWin32Error() == EIO)
                {
                    // Nobody has the port open. Like a closed serial port, drop what was not
                    // read (a reply that came after the 50 ms of the port scan would otherwise
                    // shift every later reply by one), then wait for the next open.
                    if (!closed)
                        DropUnread(line);
                    closed = true;
                    Thread.Sleep(2);
                    continue;
                }
                if (n <= 0)
                    return 0;
                closed = false;
                for (int i = 0; i < n; i++)
                {
                    char c = (char)buf[i];
                    if (c == '\n')
                    {
                        string reply = Handle(line.ToString());
                        line.Clear();
                        if (reply != null)
                        {
                            byte[] b = Encoding.ASCII.GetBytes(reply + "\r\n");
                            output.Write(b, 0, b.Length);
                            output.Flush();
                        }
                    }
                    else if (c != '\r')
                    {
                        line.Append(c);
                    }
                }
            }
        }

        // Empties the input queue of the port's side of the pty, and a half-received line.
        static void DropUnread(StringBuilder line)
        {
            line.Clear();
            string slave = Marshal.PtrToStringAnsi(ptsname(0));
            int fd = open(slave, O_RDWR | O_NOCTTY | O_NONBLOCK);
            if (fd >= 0)
            {
                tcflush(fd, TCIFLUSH);
                close(fd);
            }
        }

        // stdin and stdout are the pty's master side (run.sh)
        const int EINTR = 4, EIO = 5, O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800, TCIFLUSH = 0;
        [DllImport("libc", SetLastError = true)] static extern int read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int tcflush(int fd, int queue);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);

        static string Handle(string text)
        {
            CheckScene();
            List<string> replies = new List<string>();
            foreach (string part in text.Split(';'))
            {
                string msg = part.Trim().TrimStart(':').ToUpperInvariant();
                if (msg.Length == 0)
                    continue;
                if (msg.EndsWith("?"))
                    replies.Add(Query(msg));
                else
                    Command(msg);
            }
            if (replies.Count == 0 || Flag("mute"))
                return null;
            return string.Join(";", replies);
        }

        static void Command(string msg)
        {
            int sp = msg.IndexOf(' ');
            string head = sp < 0 ? msg : msg.Substring(0, sp);
            string arg = sp < 0 ? "" : msg.Substring(sp + 1).Trim();
            switch (head)
            {
                case "*CLS":
                    esr0 = esr1 = 0;
                    break;
                case "SENS:WIRE":
                    wire = arg == "2" ? 2 : 4;
                    break;
                case "SENS:RES:RANG":
                    double r;
                    if (double.TryParse(arg, NumberStyles.Float, Inv, out r) && r > 0)
                        range = r;
                    break;
                case "SENS:TERM":
                    string[] f = arg.Split(',');
                    if (f.Length == 3)
                    {
                        int.TryParse(f[1].Trim(), out termA);
                        int.TryParse(f[2].Trim(), out termB);
                    }
                    break;
                default:
                    break;      // the rest changes nothing a reading depends on
            }
        }

        static string Query(string msg)
        {
            switch (msg)
            {
                case "*IDN?":
                    return Get("maker", "STANDIN") + ",RM2611," + Get("serial", "000001") + ",V" + Get("version", "1.00");
                case "READ?":
                    return Reading();
                case "ESR0?":
                    int e0 = esr0;
                    esr0 = 0;
                    return e0.ToString(Inv);
                case "ESR1?":
                    int e1 = esr1;
                    esr1 = 0;
                    return e1.ToString(Inv);
                case "FETC:TEMP?":
                    return Num("temp", 23.5).ToString("+0.0;-0.0", Inv);
                default:
                    Console.Error.WriteLine("instrument stand-in: unknown query " + msg);
                    return "0";
            }
        }

        // One measurement with the present wire, terminals and range; sets the event latches.
        static string Reading()
        {
            string kind = Get("scene", "sample").ToLowerInvariant();
            if (Flag("mux"))
                esr1 |= 0x10;
            double value;
            if (wire == 2)
            {
                int pin = termA >= 1 && termA <= 25 ? termA - 1 : termA >= 31 && termA <= 50 ? termA - 6 : -1;
                if (pin < 0 || termA != termB)
                {
                    esr1 |= 0x10;
                    return OverRange;
                }
                if (kind == "up" || Pins("pin_open").Contains(pin))
                {
                    esr0 |= 0x60;
                    return OverRange;
                }
                if (kind == "open")
                    value = double.PositiveInfinity;
                else if (Pins("pin_high").Contains(pin))
                    value = Num("high_ohm", 1e5);
                else if (kind == "short")
                    value = 0.3;
                else
                    value = Num("contact", 1.0) + model.TwoWireSpreading();
            }
            else
            {
                int s = termA - 1, k = termB - 1;
                if (s < 0 || s > 24 || k < 0 || k > 9)
                {
                    esr1 |= 0x10;
                    return OverRange;
                }
                List<int> open = Pins("pin_open");
                bool senseOpen = open.Contains(s);
                bool sourceOpen = open.Contains(25 + k) || open.Contains(35 + k);
                bool lifted = kind == "up" || kind == "open";
                if (lifted || senseOpen || sourceOpen)
                {
                    esr0 |= 0x20;
                    esr1 |= lifted || sourceOpen ? 0x04 : 0x03;
                    return OverRange;
                }
                if (kind == "short")
                    value = 1.0e-5;
                else
                    value = model.FourWire(s, k, Flag("reverse"));
                if (Flag("err") && (s == 6 || s == 8 || s == 16 || s == 18))
                    esr0 |= 0x20;
            }
            if (double.IsNaN(value) || Math.Abs(value) > range * OverFactor)
            {
                esr0 |= 0x40;
                return OverRange;
            }
            return value.ToString("+0.000000E+00;-0.000000E+00", Inv);
        }

        static void CheckScene()
        {
            if (string.IsNullOrEmpty(scenePath))
                return;
            FileInfo fi = new FileInfo(scenePath);
            bool exists = fi.Exists;
            DateTime t = exists ? fi.LastWriteTimeUtc : DateTime.MinValue;
            long len = exists ? fi.Length : -1;
            if (t != sceneTime || len != sceneLen)
                LoadScene();
        }

        static void LoadScene()
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(scenePath) && File.Exists(scenePath))
            {
                FileInfo fi = new FileInfo(scenePath);
                sceneTime = fi.LastWriteTimeUtc;
                sceneLen = fi.Length;
                try
                {
                    foreach (string raw in File.ReadAllLines(scenePath))
                    {
                        string l = raw;
                        int hash = l.IndexOf('#');
                        if (hash >= 0)
                            l = l.Substring(0, hash);
                        int eq = l.IndexOf('=');
                        if (eq > 0)
                            d[l.Substring(0, eq).Trim().ToLowerInvariant()] = l.Substring(eq + 1).Trim();
                    }
                }
                catch (IOException)
                {
                    sceneLen = -2;      // being written: read it again on the next line
                }
            }
            else
            {
                sceneTime = DateTime.MinValue;
                sceneLen = -1;
            }
            scene = d;
            if (Get("scene", "sample").ToLowerInvariant() == "standard")
                model = new SampleModel(1.0, 50.0, 0.05, 2.7e-6, 20.0);
            else
                model = new SampleModel(Num("rho", 1.0), Num("t", 50.0), Num("ri", 0.05), Num("rhoc", 2.7e-6), Num("tc", 20.0));
        }

        static string Get(string key, string def)
        {
            string v;
            return scene.TryGetValue(key, out v) && v.Length > 0 ? v : def;
        }

        static double Num(string key, double def)
        {
            double v;
            return double.TryParse(Get(key, ""), NumberStyles.Float, Inv, out v) ? v : def;
        }

        static bool Flag(string key)
        {
            string v = Get(key, "0");
            return v != "0" && !v.Equals("false", StringComparison.OrdinalIgnoreCase)
                && !v.Equals("off", StringComparison.OrdinalIgnoreCase);
        }

        static List<int> Pins(string key)
        {
            List<int> pins = new List<int>();
            foreach (string p in Get(key, "").Split(','))
            {
                int n;
                if (int.TryParse(p.Trim(), NumberStyles.Integer, Inv, out n))
                    pins.Add(n);
            }
            return pins;
        }
    }
}
