namespace LanleTro
{
    /// <summary>
    /// 通过授权文件验证的授权数据包
    /// </summary>
    public sealed class EMModleLicense
    {
        /// <summary>
        /// 授权验证是否正确
        /// </summary>
        /// <value>true: 验证正确，false:验证错误</value>
        public bool Status { get; set; }
        
        /// <summary>
        /// HID， 硬件ID， Hardware ID
        /// </summary>
        /// <value>The HID.</value>
        public string HID { get; set; }
        public string LicenseSN { get; set; }
        
        /// <summary>
        /// 通过授权字符串解析出来的授权详细数据
        /// </summary>
        /// <value>The raw data.</value>
        public string RawData { get; set; }
        public EMModelLicenseDetail LicInfo { get; set; }

        /// <summary>
        /// Starts with Status true and empty strings; LicInfo is left null until assigned, so check
        /// it before reading.
        /// </summary>
        public EMModleLicense()
        {
            Status = true;
            HID = "";
            LicenseSN = "";
            RawData = "";
        }
    }
}
