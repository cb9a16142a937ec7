/*
 * Gathers identifiers of the local machine once, in the static constructor, and exposes them
 * through static properties that only this class can set. Most getters query a WMI class, keep the
 * first matching instance and return that value. When anything throws, they return a named
 * placeholder constant. The getter for all adapters collects every instance and has no catch. Two
 * helpers build license file paths under the application's base directory.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Management;
using System.Security.Cryptography;

namespace LanleTro
{
    public class SysInfo
    {


        /// <summary>
        /// 设备默认IP地址
        /// </summary>
        public const string DefaultIpAddr = "DefaultIpAddr";

        /// <summary>
        /// 设备默认CPU编号
        /// </summary>
        public const string DefaultCpuSn = "DefaultCpuSn";

        /// <summary>
        /// 设备默认Hard Disk编号
        /// </summary>
        public const string DefaultHdSn = "DefaultHdSn";

        /// <summary>
        /// 设备默认Network Card MAC
        /// </summary>
        public const string DefaultNwSn = "DefaultNwSn";

        /// <summary>
        /// 设备默认主板编号
        /// </summary>
        public const string DefaultMbSn = "DefaultMbSn";

        /// <summary>
        /// 硬盘序列号
        /// </summary>
        /// <value>The harddisk.</value>
        public static string Harddisk { get; private set; }

        /// <summary>
        /// 主板序列号
        /// </summary>
        /// <value>The main board.</value>
        public static string MainBoard { get; private set; }

        /// <summary>
        /// 设备IP地址
        /// </summary>
        /// <value>The IP addr.</value>
        public static string IPAddr { get; private set; }

        /// <summary>
        /// 设备当前有效网卡的Mac地址
        /// </summary>
        /// <value>The network card.</value>
        public static string NetworkCard { get; private set; }

        /// <summary>
        /// 设备所有网卡的MAC地址
        /// </summary>
        /// <value>The network card.</value>
        public static List<string> AllNetworkCard { get; private set; }

        /// <summary>
        /// CPU的序列号
        /// </summary>
        /// <value>The cpu.</value>
        public static string Cpu { get; private set; }

        /// <summary>
        /// This runs once, on first use of the type. The values are a snapshot from that moment:
        /// later hardware or network changes are not seen unless a caller invokes the public
        /// getters again.
        /// </summary>
        static SysInfo()
        {
            IPAddr = GetIPAddr();

            Cpu = GetCpuSN();
            Harddisk = GetHarddiskSN();
            NetworkCard = GetActiveNetworkCardSN();
            AllNetworkCard = GetAllNetworkCardSN();
            MainBoard = GetMainBoardSN();
        }

       
        /// <summary>
        /// 获取设备IP地址
        /// </summary>
        /// <returns></returns>
        public static string GetIPAddr()
        {
            try
            {
                IPHostEntry myIHE = Dns.GetHostEntry(Dns.GetHostName());
                IPAddress[] ipaddr = myIHE.AddressList;
                // Takes only the first entry of the address list, so whether it is IPv4 or IPv6
                // depends on resolver order. An empty list throws on the index, which leads to
                // DefaultIpAddr.
                return ipaddr[0].ToString();
            }
            catch
            {
                return DefaultIpAddr;
            }
        }

        /// <summary>
        /// 获取CPU的序列号
        /// </summary>
        /// <returns></returns>
        public static string GetCpuSN()
        {
            // Stays "" if WMI returns no processor instance, so the result can be empty rather
            // than DefaultCpuSn. The placeholder appears only when something throws, for example
            // when ProcessorId is null and ToString fails.
            string cpu = "";
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_Processor"))
                {

                    foreach (ManagementObject mo in mc.GetInstances())
                    {

                        cpu = mo.Properties["ProcessorId"].Value.ToString();
                        break;

                    }
                }
                return cpu;
            }
            catch
            {
                return DefaultCpuSn;
            }

        }

        /// <summary>
        /// 获取硬盘序列号
        /// </summary>
        /// <returns></returns>
        public static string GetHarddiskSN()
        {
            string harddisk = "";
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_DiskDrive"))
                {

                    foreach (ManagementObject mo in mc.GetInstances())
                    {

                        // Reads the drive's Model property, not a serial number, so two machines
                        // with the same model of first drive give the same value.
                        harddisk = mo.Properties["Model"].Value.ToString();
                        break;

                    }
                }
                return harddisk;
            }
            catch
            {
                return DefaultHdSn;
            }

        }

        /// <summary>
        /// 获取当前网卡的配置
        /// </summary>
        /// <returns></returns>
        public static string GetActiveNetworkCardSN()
        {
            string strArr = "";
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
                {

                    foreach (ManagementObject mo in mc.GetInstances())
                    {
                        // Takes the MAC of the first adapter whose IPEnabled is true. If none is
                        // enabled, "" is returned rather than DefaultNwSn.
                        if ((bool)mo["IPEnabled"])
                        {
                            strArr = mo.Properties["MacAddress"].Value.ToString();
                            break;
                        }
                    }
                }
                return strArr;
            }
            catch
            {
                return DefaultNwSn;
            }

        }

        /// <summary>
        /// 获取计算机所有网卡的MAC地址
        /// </summary>
        /// <returns>所有网卡的MAC地址</returns>
        public static List<string> GetAllNetworkCardSN()
        {
            // Adds every adapter's MAC in WMI enumeration order and skips null ones without
            // removing duplicates. Unlike the other getters, a WMI failure here is not caught and
            // reaches the caller, including the static constructor.
            List<string> nc = new List<string>();

            using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
            {

                foreach (ManagementObject mo in mc.GetInstances())
                {
                    if (mo.Properties["MacAddress"].Value != null)
                        nc.Add(mo.Properties["MacAddress"].Value.ToString());
                }
            }
            return nc;
        }

        /// <summary>
        /// 获取主板序列号
        /// </summary>
        /// <returns></returns>
        public static string GetMainBoardSN()
        {
            string mainboard = "";
            try
            {
                using (ManagementClass mc = new ManagementClass("WIN32_BaseBoard"))
                {

                    foreach (ManagementObject mo in mc.GetInstances())
                    {
                        // Calls ToString on the indexer result directly. A null SerialNumber
                        // throws, and the catch returns DefaultMbSn.
                        mainboard = mo["SerialNumber"].ToString();
                        break;

                    }
                }
                return mainboard;
            }
            catch
            {
                return DefaultMbSn;
            }

        }

        /// <summary>
        /// 获取EMS授权文件路径
        /// </summary>
        /// <returns></returns>
        public static string GetEmsLicenseFilePath()
        {
            string path = System.AppDomain.CurrentDomain.BaseDirectory;
            // Adds a backslash only when the base directory does not already end with one. For
            // example, "C:\App\" and "C:\App" both give "C:\App\dll\EMS.dat".
            string bs = (path[path.Length - 1] == '\\') ? string.Empty : "\\";
            string pathOfLicenseFile = path + bs + "dll\\EMS.dat";
            return pathOfLicenseFile;
        }

        /// <summary>
        /// 获取EMLib授权文件路径
        /// </summary>

        /// <returns></returns>
        public static string GetEMLibLicenseFilePath()
        {
            string path = System.AppDomain.CurrentDomain.BaseDirectory;
            // Appends with no separator check, so the path is correct only when BaseDirectory ends
            // in a backslash. For example, "C:\App\" gives "C:\App\EMLib\EMLib.dat".
            string pathOfLicenseFile = path + "EMLib\\EMLib.dat";
            return pathOfLicenseFile;
        }
    }
}
