/*
 * Holds the license data read from a license file: mostly string fields, an extra key/value
 * dictionary, an integer, and internal hardware and lock objects that only this assembly can
 * reach.
 */
using System.Collections.Generic;
using System.Security;

namespace LanleTro
{
	/// <summary>
	/// 通过授权验证文件得到的授权数据
	/// </summary>
	public sealed class EMModelLicenseDetail
	{
		internal EMHardwareInfo HDInfo { get; set; }

		internal EMLockInfo LockInfo { get; set; }

		/// <summary>
		/// 授权订单号1
		/// </summary>
		/// <value>The order code.</value>
		public string OrderCode { get; set; }

		/// <summary>
		/// 授权验证码1
		/// </summary>
		/// <value>The license code.</value>
		public string LicenseCode { get; set; }

		/// <summary>
		/// 授权验证码2
		/// </summary>
		/// <value>The license code.</value>
		public string EMLibCode { get; set; }

		public string LicenseDate { get; set; }

		public string ServerActiveDate { get; set; }

		public string ClientActiveDate { get; set; }

		public string IsTrial { get; set; }

		public string HardWareID { get; set; }

		public Dictionary<string, string> AddInfo { get; set; }

		public string UserName { get; set; }

		public int EMLibAuth { get; set; }

		/// <summary>
		/// Every string except ServerActiveDate, ClientActiveDate and UserName starts as "" instead
		/// of null. IsTrial is the text "false", not a bool, so callers test it by string
		/// comparison. EMLibAuth keeps its default of 0.
		/// </summary>
		public EMModelLicenseDetail()
		{
			HDInfo = new EMHardwareInfo();
			LockInfo = new EMLockInfo();
			OrderCode = "";
			LicenseCode = "";
			EMLibCode = "";
			LicenseDate = "";
			HardWareID = "";
			IsTrial = "false";
			AddInfo = new Dictionary<string, string>();
		}

	}
}
