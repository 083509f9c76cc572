// Stand-in for the Windows device list (SetupAPI), which has no equivalent here. It lists the
// serial ports published in the folder named by the environment variable XF074_PORTS: each port
// is a link whose name holds COM<n>, with <link>.hardwareid and <link>.description beside it,
// written by whoever made the port (stubs/Instrument does so for the instrument's stand-in).
using System;
using System.Collections.Generic;
using System.IO;

namespace Communication
{
    public static class Win32DeviceMgmt
    {
        public struct DeviceInfo
        {
            public string name;
            public string hardwareid;
            public string decsription;
            public string idn;
        }

        public static List<DeviceInfo> GetAllCOMPorts(bool activeOnly)
        {
            List<DeviceInfo> ports = new List<DeviceInfo>();
            string folder = Environment.GetEnvironmentVariable("XF074_PORTS");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return ports;
            }
            foreach (string link in Directory.GetFiles(folder, "*COM*"))
            {
                if (Path.GetExtension(link) != "")
                {
                    continue;
                }
                // A link whose target has gone (the port was closed) is inactive.
                if (activeOnly && !File.Exists(link))
                {
                    continue;
                }
                ports.Add(new DeviceInfo
                {
                    name = link,
                    hardwareid = ReadBeside(link, ".hardwareid"),
                    decsription = ReadBeside(link, ".description"),
                    idn = ""
                });
            }
            return ports;
        }

        private static string ReadBeside(string link, string ext)
        {
            string path = link + ext;
            return File.Exists(path) ? File.ReadAllText(path).Trim() : "";
        }
    }
}
