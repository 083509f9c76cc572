/*
 * Discovers COM ports through Win32DeviceMgmt and keeps those whose name matches a COM pattern and
 * whose hardware id contains a fixed vendor pattern. It then queries each kept port with "*IDN?"
 * over RS_232C, and only ports that answer are stored in dinfo. GetComportNames must run first,
 * because every other list method reads dinfo and returns an empty list before that. dinfo is only
 * cleared in the constructor, so a second GetComportNames call appends the same ports again.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text.RegularExpressions;
using Communication;

namespace Communication
{
    /// <summary>
    /// シリアルポート情報
    /// </summary>
    public class Comport
    {
        // private member
        private List<Win32DeviceMgmt.DeviceInfo> dinfo = new List<Win32DeviceMgmt.DeviceInfo>();

        public Comport()
        {
            dinfo.Clear();
        }
        /// <summary>
        /// COMポートが存在するかチェックします。
        /// </summary>
        public void GetComportNames()
        {
            // The pattern is unanchored and matches "COM" followed by one to three digits, the
            // first nonzero, anywhere in the name.
            Regex rgx = new Regex(@"(COM[1-9][0-9]?[0-9]?)");

            Win32DeviceMgmt.DeviceInfo device;

            // The loop makes at most two passes. The first covers active ports only and ends the
            // search if any port answered. Otherwise a second pass covers all ports, after which
            // activeOnly is false and the loop breaks.
            bool activeOnly = true;
            while (true)
            {
                foreach (var p in Win32DeviceMgmt.GetAllCOMPorts(activeOnly))
                {
                    if (rgx.IsMatch(p.name))
                    {
                        device = p;
                        if (IsMatchVendorID(device.hardwareid))
                        {
                            device.idn = GetInstrumentModel(device.name);
                            if (!string.IsNullOrWhiteSpace(device.idn))
                            {
                                // The second comma field of the reply is appended to the
                                // description. For example, "A,B,C" adds " [B]", while a reply
                                // with no comma adds nothing.
                                string[] idn_fields = device.idn.Split(',');
                                if(idn_fields.Length > 1)
                                {
                                    device.decsription += " [" + idn_fields[1] + "]";
                                }
                                activeOnly = false;
                                dinfo.Add(device);
                            }
                        }
                    }
                }
                if (!activeOnly)
                {
                    break;
                }
                activeOnly = false;
            }
        }

        /// <summary>
        /// Returns "" if the port cannot be opened or nothing ends with LF within 50 ms. The port
        /// is closed before the reply is inspected, which is possible because the reply is already
        /// stored in MsgBuf.
        /// </summary>
        private string GetInstrumentModel(string comport)
        {
            string ret = "";
            RS_232C rcom = new RS_232C();
            if(rcom.OpenInterface(comport))
            {
                rcom.SendQueryMsg("*IDN?", 50);
                rcom.CloseInterface();
                if(rcom.MsgBuf.Length > 0)
                {
                    ret = rcom.MsgBuf;
                }
            }
            return ret;
        }

        /// <summary>
        /// 接続してあるCOMポート一覧
        /// </summary>
        public List<string> GetComportNamesAll()
        {
            List<string> lret = new List<string>();

            foreach (Win32DeviceMgmt.DeviceInfo p in dinfo)
            {
                lret.Add(ConvertComportName(p));
            }

            return lret;
        }

        private string ConvertComportName(Win32DeviceMgmt.DeviceInfo obj)
        {
            // Produces "(COM3) description", the form that GetComportNo parses back.
            return String.Format("({0}) {1}", obj.name, obj.decsription);
        }

        public List<string> GetComportNamesLegacy()
        {
            List<string> lret = new List<string>();

            Regex rgxBrilavel = new Regex(@"BRILAVEL");

            foreach (Win32DeviceMgmt.DeviceInfo p in dinfo)
            {
                // Descriptions containing "BRILAVEL" are left out. The rest are sorted as text, so
                // "(COM10)" comes before "(COM3)".
                if (!rgxBrilavel.IsMatch(p.decsription))
                {
                    lret.Add(ConvertComportName(p));
                }
            }
            lret.Sort();

            return lret;
        }

        /// <summary>
        /// The filter is treated as a regular expression. The hardware id must start with "USB",
        /// and the description must match the filter anywhere.
        /// </summary>
        private bool IsMatchUSB(Win32DeviceMgmt.DeviceInfo di, string filter )
        {
            Regex rgxUsb = new Regex(@"^USB");
            Regex rgx = new Regex(filter);

            if (rgxUsb.IsMatch(di.hardwareid) && rgx.IsMatch(di.decsription))
            {
                return true;
            }
            return false;
        }

        private bool IsMatchVendorID(string id)
        {
            Regex rgxvid = new Regex(@"VID_108F");
            if (rgxvid.IsMatch(id))
            {
                return true;
            }
            return false;
        }

        public List<string> GetComportNamesUSB(string filter)
        {
            List<string> lret = new List<string>();

            foreach (Win32DeviceMgmt.DeviceInfo p in dinfo)
            {
                if(IsMatchUSB(p, filter))lret.Add(ConvertComportName(p));
            }

            return lret;
        }

        //RM2611
        public List<string> GetComportNamesBRILAVEL()
        {
            return GetComportNamesUSB("RM2611");
        }

        //ProlificUSB-to-Serial Comm Port
        public List<string> GetComportNamesProlific()
        {
            return GetComportNamesUSB("Prolific");
        }

        /// <summary>
        /// Takes the text inside the first pair of parentheses, so "(COM3) Serial" gives "COM3".
        /// Without parentheses the match fails and the group value is empty.
        /// </summary>
        public string GetComportNo(string comportname)
        {
            string pattern = @"(\()(?<portNo>.+?)(\))";     //()に囲まれているポート名部分を取得する
            return System.Text.RegularExpressions.Regex.Match(comportname, pattern).Groups["portNo"].Value;
        }

        /// <summary>
        /// Returns the raw identification replies of stored ports whose reply contains the fixed
        /// pattern, rather than port names.
        /// </summary>
        public List<string> GetIDN()
        {
            List<string> lret = new List<string>();
            Regex rgxIDN = new Regex(@"RM2611");

            foreach (var p in dinfo)
            {
                if (!string.IsNullOrWhiteSpace(p.idn))
                {
                    if (rgxIDN.IsMatch(p.idn))
                    {
                        lret.Add(p.idn);
                    }
                }
            }
            return lret;
        }
    }
}
