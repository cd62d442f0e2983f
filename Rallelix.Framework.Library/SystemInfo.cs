/*
 * Collects descriptive strings about the local machine from DNS, WMI queries, the registry,
 * Environment and an HTTP request. The methods share no state, can be called in any order and
 * compute their result afresh on each call. Only GetLanIP catches exceptions, so network and WMI
 * failures elsewhere reach the caller.
 */
using Microsoft.Win32;
using System;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Rallelix.Framework.Library
{
    /// <summary>
    /// 시스템 정보 관리
    /// </summary>
    public static class SystemInfo
    {        
        /// <summary>
        /// 호스트 이름 반환
        /// </summary>
        public static string GetHostName()
        {
            return Dns.GetHostName();
        }
         
        /// <summary>
        /// Gets Host CPU Name
        /// </summary>
        public static string GetCPUName()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor"))
            using (ManagementObjectCollection processors = searcher.Get())
            {
                foreach (ManagementObject queryObj in processors)
                {
                    // Returns the Name of the first processor object only, so a machine with
                    // several sockets reports just one; if the query yields none, the method
                    // returns "".
                    return string.Format("{0}", queryObj["Name"]);
                }
            }
            return "";
        }

        public static string GetOSProductName()
        {
            // GetValue returns the "" default when the value is absent and null when the key is
            // absent, and Format turns null into "".
            return string.Format("{0}" , Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion"
                , "ProductName"
                , ""));
        }


        /// <summary>
        /// 운영체제 32비트, 64비트
        /// </summary>
        public static string GetOSBit()
        {
            // The operating system's bitness, so a 32-bit process on 64-bit Windows reports "64".
            if (Environment.Is64BitOperatingSystem)
                return "64";
            else
                return "32";
        }

        /// <summary>
        /// 메모리 용량
        /// </summary>
        /// <returns>메모리 용량</returns>
        public static string GetTotalMemoryString()
        {
            // Sum of the Capacity of every memory module, in bytes.
            long Capacity = 0;  // 메모리의 용량을 보관하기 위한 변수
            string Query = "SELECT Capacity FROM Win32_PhysicalMemory";

            // Win32_PhysicalMemory에서 용량을 가져옵니다.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(Query))
            using (ManagementObjectCollection modules = searcher.Get())
            {
                foreach (ManagementObject module in modules)
                {
                    // Capacity의 값을 추가합니다.
                    Capacity += Convert.ToInt64(module.Properties["Capacity"].Value);
                }
            }

            // The tests are strict, so exactly 1073741824 bytes falls to the MB branch and gives
            // "1024 MB", while 17179869184 bytes gives "16 GB". The number is formatted with the
            // current culture's decimal separator.
            if (Capacity > 1024 * 1024 * 1024)
            {
                // GB 단위로 돌리면서 반올림
                double val = Math.Round((double)Capacity / 1024 / 1024 / 1024, 1);
                return val.ToString() + " GB";
            }
            else if (Capacity > 1024 * 1024)
            {
                // MB 단위로 돌리면서 반올림
                double val = Math.Round((double)Capacity / 1024 / 1024, 1);
                return val.ToString() + " MB";
            }
            else if (Capacity > 1024)
            {
                // KB 단위로 돌리면서 반올림
                double val = Math.Round((double)Capacity / 1024, 1);
                return val.ToString() + " KB";
            }
            else
            {
                // No unit is appended here, so a query that returns no modules yields "0".
                return Capacity.ToString();
            }
        }
        
        /// <summary>
        /// 외부 ip 구하기
        /// </summary>
        public static string GetWanIp()
        {
            using (WebClient webClient = new WebClient())
            {
                // Returns the response body unchanged, with no trimming; request failures
                // propagate as exceptions.
                return webClient.DownloadString("http://vendor.example/ip.php");
            }
        }

        /// <summary>
        /// 내부 ip 구하기
        /// </summary>
        public static string GetLanIP()
        {
            IPAddress[] addrs = null;
            string[] ips = null;
            try
            {
                addrs = Dns.GetHostAddresses(Dns.GetHostName());
                // Two slots, but the loop stops after the first IPv4 address, so only ips[0] is
                // ever filled.
                ips = new string[2];
                int count = 0;
                foreach (IPAddress addr in addrs)
                {
                    if (addr.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ips[count] = addr.ToString();
                        ++count;
                    }

                    // Checked after each address, so non-IPv4 entries such as IPv6 addresses are
                    // passed over until the first IPv4 one is stored.
                    if (count == 1)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while resolving the host makes the method return "".
                ips = new string[1];
                ips[0] = "";
            }
            finally
            {
                addrs = null;
            }

            // When no IPv4 address exists, ips[0] is still null, and "" is returned.
            return ips.Length == 0 ? "" : ips[0] ?? "";
        }


        // Major Minor 번호 확인
        // https://docs.microsoft.com/ko-kr/previous-versions/windows/it-pro/windows-2000-server/cc977562(v=technet.10)
        public static string GetOSVersionString()
        {
            OperatingSystem os = Environment.OSVersion;
            /*Get the operating system type*/
            switch (os.Platform)
            {
                case PlatformID.Win32NT:
                    // Only NT-family platforms are mapped to product names; the other cases prefix
                    // a platform label to the raw version string.
                    return GetWindowVersionInWin32NT(os.Version);
                case PlatformID.Win32S:
                    return "Win32S " + os.VersionString;
                case PlatformID.WinCE:
                    return "WinCE " + os.VersionString;
                case PlatformID.Win32Windows:
                    return "Win32Windows " + os.VersionString;
                case PlatformID.MacOSX:
                    return "MacOSX " + os.VersionString;
                case PlatformID.Unix:
                    return "Unix " + os.VersionString;
                case PlatformID.Xbox:
                    return "Xbox " + os.VersionString;
                default:
                    return "UnKnown" + os.VersionString;
            }
        }

        /// <summary>
        /// Windows NT 버전
        /// </summary>
        private static string GetWindowVersionInWin32NT(Version version)
        {
            // Maps major and minor numbers to a label: 5.1 gives Windows XP, 6.1 gives Windows 7,
            // and every 6.x with a minor of 2 or more gives Windows 8.
            switch (version.Major)
            {
                case 4:
                    return "Windows NT 4.0";

                // 2000, XP, 2003
                case 5:
                    if (version.Minor == 0)
                        return "Windows 2000";
                    else if (version.Minor == 1)
                        return "Windows XP";
                    else
                        return "Windows 2003";

                // Vista, Windows 7, Windows 8, Windows 10
                case 6:
                    if (version.Minor == 0)
                        return "Windows Vista";
                    else if (version.Minor == 1)
                        return "Windows 7";
                    else
                        return "Windows 8";
                case 10:
                    if (version.Minor == 0)
                    {
                        // 2021.10.06 build 버전때문에 확인
                        if (version.Build >= 20000)
                            return "Windows 11";
                        else
                            return "Windows 10";
                    }
                    else
                        return "Windows 10";
                default:
                    // Any other major number, e.g. 3, falls through to this label.
                    return "UnKnown Version";
            }
        }
    }
}
