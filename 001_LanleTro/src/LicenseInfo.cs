using System;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace LanleTro
{
    /// <summary>
    /// License类
    /// </summary>
    public class LicenseInfo
    {
        /// <summary>
        /// 激活时间
        /// </summary>
        protected DateTime _ActiveDate;

        /// <summary>
        /// 申请日期
        /// </summary>
        protected DateTime _ApplyDate;

        /// <summary>
        /// Cpu序列号
        /// </summary>
        protected string _Cpu;

        /// <summary>
        /// EmsSN号
        /// </summary>
        protected string _EmsSN;

        /// <summary>
        /// 过期时间
        /// </summary>
        protected DateTime _ExpireDate;

        /// <summary>
        /// 硬盘序列号
        /// </summary>
        protected string _Harddisk;

        /// <summary>
        /// IP地址
        /// </summary>
        protected string _IPAddress;

        /// <summary>
        /// Nothing here assigns this flag, so it is false until set.
        /// </summary>
        protected bool _IsActive;

        /// <summary>
        /// SN号
        /// </summary>
        protected string _LicenseSN;

        /// <summary>
        /// License类型
        /// </summary>
        protected string _LicenseType;

        /// <summary>
        /// 主板序列号
        /// </summary>
        protected string _MainBoard;

        /// <summary>
        /// 网卡序列号
        /// </summary>
        protected string _NetworkCard;

        /// <summary>
        /// 销售类型
        /// </summary>
        protected string _SellType;

        /// <summary>
        /// 激活时间
        /// </summary>
        public DateTime ActiveDate
        {
            // The constructor sets nothing, so dates stay DateTime.MinValue, strings stay null and
            // IsActive stays false until assigned.
            get { return _ActiveDate; }
            set { _ActiveDate = value; }
        }

        /// <summary>
        /// 申请日期
        /// </summary>
        public DateTime ApplyDate
        {
            get { return _ApplyDate; }
            set { _ApplyDate = value; }
        }

        /// <summary>
        /// Cpu序列号
        /// </summary>
        public string Cpu
        {
            get { return _Cpu; }
            set { _Cpu = value; }
        }

        /// <summary>
        /// EmsSN号
        /// </summary>
        public string TeamSN
        {
            // TeamSN reads and writes _EmsSN, so the property and field names differ.
            get { return _EmsSN; }
            set { _EmsSN = value; }
        }

        /// <summary>
        /// 过期时间
        /// </summary>
        public DateTime ExpireDate
        {
            get { return _ExpireDate; }
            set { _ExpireDate = value; }
        }

        /// <summary>
        /// 硬盘序列号
        /// </summary>
        public string Harddisk
        {
            get { return _Harddisk; }
            set { _Harddisk = value; }
        }

        /// <summary>
        /// IP地址
        /// </summary>
        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }

        public bool IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }

        /// <summary>
        /// SN号
        /// </summary>
        public string LicenseSN
        {
            // EncodeModelLicenseDetailTextNew builds its DES key and IV from this SN. It needs at
            // least 10 characters once dashes are removed, or the key builders throw.
            get { return _LicenseSN; }
            set { _LicenseSN = value; }
        }

        /// <summary>
        /// License类型
        /// </summary>
        public string LicenseType
        {
            get { return _LicenseType; }
            set { _LicenseType = value; }
        }

        /// <summary>
        /// 主板序列号
        /// </summary>
        public string MainBoard
        {
            get { return _MainBoard; }
            set { _MainBoard = value; }
        }

        /// <summary>
        /// 网卡序列号
        /// </summary>
        public string NetworkCard
        {
            get { return _NetworkCard; }
            set { _NetworkCard = value; }
        }

        /// <summary>
        /// 销售类型
        /// </summary>
        public string SellType
        {
            // ReadLicenseData copies this value into EmsLicenseData.SellType after decoding the
            // detail text.
            get { return _SellType; }
            set { _SellType = value; }
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public LicenseInfo()
        {
        }
    }
}
