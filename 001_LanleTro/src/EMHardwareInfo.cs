using System.Collections.Generic;
using System.Xml.Serialization;

namespace LanleTro
{
    /// <summary>
    /// 服务器硬件信息类
    /// </summary>
    public sealed class EMHardwareInfo
    {
        #region 变量定义

        //Hard disk lic
        private string harddisk;
        //Main Board lic
        private string mainBoard;
        //IP address lic
        private string ipAddr;
        //Network Card lic
        private string networkCard;

        /// <summary>
        /// Holds the MAC of every adapter that reports one, as GetAllNetworkCardSN collects them.
        /// NetworkCard holds only the first IP-enabled adapter's MAC.
        /// </summary>
        private List<string> allNetworkCards;

        private string cpu;

        #endregion 变量定义

        #region Property Definition
        /// <summary>
        /// Harddisk LIC
        /// </summary>
        public string Harddisk
        {
            get { return harddisk; }
            set { harddisk = value; }
        }

        /// <summary>
        /// Mainboard LIC
        /// </summary>
        public string MainBoard
        {
            get { return mainBoard; }
            set { mainBoard = value; }
        }

        /// <summary>
        /// IPAddress LIC
        /// </summary>
        public string IPAddr
        {
            get { return ipAddr; }
            set { ipAddr = value; }
        }

        /// <summary>
        /// Network Card LIC
        /// </summary>
        public string NetworkCard
        {
            get { return networkCard; }
            set { networkCard = value; }
        }

        /// <summary>
        /// 所有网卡MAC地址集合
        /// </summary>
        public List<string> AllNetworkCards
        {
            get { return allNetworkCards; }
            // The setter stores the list given, not a copy, so later changes by the caller show
            // here.
            set { allNetworkCards = value; }
        }

        /// <summary>
        /// CPU LIC
        /// </summary>
        public string Cpu
        {
            get { return cpu; }
            set { cpu = value; }
        }
        #endregion Property Definition

        /// <summary>
        /// 构造函数
        /// </summary>
        public EMHardwareInfo()
        {
            // Every string starts as "" and the list as empty, so a new instance has no nulls
            // until a setter stores one.
            Harddisk = "";
            MainBoard = "";
            IPAddr = "";
            NetworkCard = "";
            Cpu = "";
            AllNetworkCards = new List<string>();
        }
    }
}
