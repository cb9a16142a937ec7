/*
 * Builds and reads the XML license text for this program, and checks a license's hardware serials
 * against the current machine. CreateLicenseContent produces a license in several steps. It builds
 * a detail XML from a LicenseInfo and passes it through EMEncrypt. It wraps that result in an
 * outer License XML that carries the serial number and type as plain attributes, and encodes that.
 * It then appends a separately built and encoded EMLib XML after an '@'. Each *2Xml writer has an
 * Xml2* reader that uses the same element and attribute names, and VerifyHardwareInfo compares
 * stored serials with SysInfo values.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;

using LanleTro;

namespace LanleTro
{
    /// <summary>
    /// License处理类
    /// </summary>
    public sealed class LicenseHelper
    {
        /// <summary>
        /// 生成license
        /// </summary>
        /// <param name="lic"></param>
        /// <returns></returns>
        public static string CreateLicenseContent(LicenseInfo lic)
        {
            // Any exception while building or encoding, for example a null lic, is swallowed and
            // turns into an empty string, so callers must treat "" as failure.
            try
            {
                EMEncrypt emEnc = new EMEncrypt();
                string modelLicDetailDataRaw = ModelLicenseDetail2Xml(lic);
                // The encoder gets both the LicenseInfo and its detail XML; its output becomes the
                // LicenseContent text of the outer License XML built next.
                string modelLicDetailData = emEnc.EncodeModelLicenseDetailTextNew(lic, modelLicDetailDataRaw);
                string modelLicData = ModelLicense2Xml(modelLicDetailData, lic);
                string modelLicDataXml = emEnc.EncodeModelLicenseTextNew(modelLicData);
                string emLibLicDataRaw = EMLibLicense2Xml(lic);
                string emLibLicData = emEnc.EncodeEMLibLicenseNew(emLibLicDataRaw);

                // The result has two parts, the encoded model license first and the encoded EMLib
                // license second, joined by a single '@'.
                return (modelLicDataXml+"@"+emLibLicData);
            }
            catch 
            {
                return "";
            }
        }

        #region Model Licnese

        /// <summary>
        /// ModelLicenseConetnt --> To Xml
        /// </summary>
        /// <param name="dataRaw">加密后内容</param>
        /// <returns></returns>
        public static string ModelLicense2Xml(string dataRaw,LicenseInfo lic)
        {
            // 5*1024 is only the starting capacity of 5120 characters; the builder grows if the
            // encoded content is longer.
            StringBuilder sb = new StringBuilder(5*1024); ;
            sb.Append("<License>\r\n");
            sb.Append("\t<LicenseInfo ");
            // LicSN and LicType are the attribute names that Xml2ModelLicense reads back.
            sb.Append("LicSN=\"" + lic.LicenseSN + "\" "+ "LicType=\"" + lic.LicenseType + "\" ");
            sb.Append("/>\r\n");
            sb.Append("\t<LicenseContent>");
            // dataRaw goes in unchanged between the tags, and Xml2ModelLicense recovers it through
            // InnerText.
            sb.Append(dataRaw);
            sb.Append("</LicenseContent>\r\n");
            sb.Append("</License>\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// Xml --> ModelLicense
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static EmsLicenseData Xml2ModelLicense(string content)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities.
                xmldoc.XmlResolver = null;
                EmsLicenseData emsLic = new EmsLicenseData();
                xmldoc.LoadXml(content);
                // The document's last child is taken as the License element, which also steps past
                // an XML declaration at the top.
                XmlNode root = xmldoc.LastChild;
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name == "LicenseInfo")
                    {
                        // If LicSN or LicType is missing, the indexer yields null, .Value throws,
                        // and the catch returns null rather than a half-filled object.
                        emsLic.LicenseSN = node.Attributes["LicSN"].Value;
                        emsLic.LicenseType = node.Attributes["LicType"].Value;
                    }
                    else if (node.Name == "LicenseContent")
                    {
                        emsLic.Content = node.InnerText;
                    }
                    else if (node.Name == "OrderInfo")
                    {
                        // SellType is set only when an OrderInfo element is present;
                        // ModelLicense2Xml writes none, so for its output SellType stays unset
                        // here.
                        emsLic.SellType = node.Attributes["SellType"].Value;
                    }
                }
                return emsLic;
            }
            catch 
            {
                // Malformed XML, a missing root or a missing attribute all end here, so null means
                // the content could not be read.
                return null;
            }
        }

        #endregion

        /// <summary>
        /// License对象 --Xml
        /// </summary>
        /// <param name="lic"></param>
        /// <returns></returns>
        public static string ModelLicenseDetail2Xml(LicenseInfo lic)
        {
            StringBuilder sb = new StringBuilder(5*1024);
            sb.Append("<EmsLicense>\r\n");

            sb.Append("\t<LicenseInfo ");
            sb.Append("Type=\"" + lic.LicenseType + "\" ");
            // Dates are written in their default text form and read back with Convert.ToDateTime,
            // so the text must be in a form that it can parse.
            sb.Append("ActivateDate=\"" + lic.ActiveDate +"\" ");
            sb.Append("ApplyDate=\"" + lic.ApplyDate + "\" ");
            sb.Append("ExpireDate=\"" + lic.ExpireDate + "\" ");
            // A bool prints as "True" or "False", which Convert.ToBoolean in
            // Xml2ModelLicenseDetail reads back.
            sb.Append("IsActive=\"" + lic.IsActive + "\" ");
            sb.Append("LicenseSN=\"" + lic.LicenseSN + "\" ");
            sb.Append("SellType=\"" + lic.SellType + "\" ");
            sb.Append("TeamSN=\"" + lic.TeamSN + "\" ");
            sb.Append("/>\r\n");

            // These are the hardware serials that VerifyHardwareInfo checks; the IPAddress
            // property is stored under the attribute name IPAddr.
            sb.Append("\t<HDInfo ");
            sb.Append("Harddisk=\"" + lic.Harddisk + "\" ");
            sb.Append("MainBoard=\"" + lic.MainBoard + "\" ");
            sb.Append("IPAddr=\"" + lic.IPAddress + "\" ");
            sb.Append("NetworkCard=\"" + lic.NetworkCard + "\" ");
            sb.Append("Cpu=\"" + lic.Cpu + "\" ");
            sb.Append("/>\r\n");


            sb.Append("</EmsLicense>\r\n");
            return sb.ToString();
        }
        /// <summary>
        /// Xml --> License对象
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static LicenseInfo Xml2ModelLicenseDetail(string content)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                LicenseInfo lic = new LicenseInfo();
                xmldoc.LoadXml(content);
                XmlNode root = xmldoc.LastChild;
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name == "LicenseInfo")
                    {
                        lic.LicenseType = node.Attributes["Type"].Value;
                        // A date or bool that fails to convert throws, and the method returns
                        // null.
                        lic.ActiveDate = Convert.ToDateTime(node.Attributes["ActivateDate"].Value);
                        lic.ApplyDate = Convert.ToDateTime(node.Attributes["ApplyDate"].Value);
                        lic.ExpireDate = Convert.ToDateTime(node.Attributes["ExpireDate"].Value);
                        lic.IsActive = Convert.ToBoolean(node.Attributes["IsActive"].Value);
                        lic.LicenseSN = node.Attributes["LicenseSN"].Value;
                        lic.TeamSN = node.Attributes["TeamSN"].Value;
                        lic.SellType = node.Attributes["SellType"].Value;
                    }
                    else if (node.Name == "HDInfo")
                    {
                        lic.Harddisk = node.Attributes["Harddisk"].Value;
                        lic.MainBoard = node.Attributes["MainBoard"].Value;
                        lic.IPAddress = node.Attributes["IPAddr"].Value;
                        lic.NetworkCard = node.Attributes["NetworkCard"].Value;
                        lic.Cpu = node.Attributes["Cpu"].Value;
                    }
                    else if (node.Name == "OrderInfo")
                    {
                        // Nodes are handled in document order. If LicenseInfo has SellType="A" and
                        // a later OrderInfo has SellType="B", lic.SellType ends as "B".
                        lic.SellType = node.Attributes["SellType"].Value;
                    }
                }
                return lic;
            }
            catch 
            {
                return null;
            }
        }

        /// <summary>
        /// EmLib的License对象 --Xml
        /// </summary>
        /// <param name="lic"></param>
        /// <returns></returns>
        public static string EMLibLicense2Xml(LicenseInfo lic)
        {
            // Same fields as the detail XML, but the root is EMLib and TeamSN comes second; the
            // reader looks attributes up by name, so their order does not matter.
            StringBuilder sb = new StringBuilder(5 * 1024);
            sb.Append("<EMLib>\r\n");

            sb.Append("\t<LicenseInfo ");
            sb.Append("Type=\"" + lic.LicenseType + "\" ");
            sb.Append("TeamSN=\"" + lic.TeamSN + "\" ");
            sb.Append("ActivateDate=\"" + lic.ActiveDate + "\" ");
            sb.Append("ApplyDate=\"" + lic.ApplyDate + "\" ");
            sb.Append("ExpireDate=\"" + lic.ExpireDate + "\" ");
            sb.Append("IsActive=\"" + lic.IsActive + "\" ");
            sb.Append("LicenseSN=\"" + lic.LicenseSN + "\" ");
            sb.Append("SellType=\"" + lic.SellType + "\" ");
            sb.Append("/>\r\n");

            sb.Append("\t<HDInfo ");
            sb.Append("Harddisk=\"" + lic.Harddisk + "\" ");
            sb.Append("MainBoard=\"" + lic.MainBoard + "\" ");
            sb.Append("IPAddr=\"" + lic.IPAddress + "\" ");
            sb.Append("NetworkCard=\"" + lic.NetworkCard + "\" ");
            sb.Append("Cpu=\"" + lic.Cpu + "\" ");
            sb.Append("/>\r\n");


            sb.Append("</EMLib>\r\n");
            return sb.ToString();
        }
        /// <summary>
        /// Xml --> EmLib的License对象
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static LicenseInfo Xml2EMLibLicense(string content)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                LicenseInfo lic = new LicenseInfo();
                xmldoc.LoadXml(content);
                XmlNode root = xmldoc.LastChild;
                // Unlike Xml2ModelLicenseDetail, only LicenseInfo and HDInfo are read here, and
                // any other element is ignored.
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.Name == "LicenseInfo")
                    {
                        lic.LicenseType = node.Attributes["Type"].Value;
                        lic.TeamSN = node.Attributes["TeamSN"].Value;
                        lic.ActiveDate = Convert.ToDateTime(node.Attributes["ActivateDate"].Value);
                        lic.ApplyDate = Convert.ToDateTime(node.Attributes["ApplyDate"].Value);
                        lic.ExpireDate = Convert.ToDateTime(node.Attributes["ExpireDate"].Value);
                        lic.IsActive = Convert.ToBoolean(node.Attributes["IsActive"].Value);
                        lic.LicenseSN = node.Attributes["LicenseSN"].Value;
                        lic.SellType = node.Attributes["SellType"].Value;
                    }
                    else if (node.Name == "HDInfo")
                    {
                        lic.Harddisk = node.Attributes["Harddisk"].Value;
                        lic.MainBoard = node.Attributes["MainBoard"].Value;
                        lic.IPAddress = node.Attributes["IPAddr"].Value;
                        lic.NetworkCard = node.Attributes["NetworkCard"].Value;
                        lic.Cpu = node.Attributes["Cpu"].Value;
                    }
                }
                return lic;
            }
            catch 
            {
                // As with the other readers, null signals unreadable content or a missing
                // attribute.
                return null;
            }
        }

        #region

        /// <summary>
        /// 验证硬件信息是否符合
        /// </summary>
        /// <param name="licInfo"></param>
        /// <returns></returns>
        public static bool VerifyHardwareInfo(LicenseInfo licInfo)
        {
            // Any exception, such as a null licInfo or a failing SysInfo lookup, makes
            // verification fail.
            try
            {
                /* 序列号都是默认的，当作无序列号处理*/
                if (string.Compare(licInfo.Cpu, "DefaultCpuSn", true) == 0
                    && string.Compare(licInfo.MainBoard, "DefaultMbSn", true) == 0
                    && string.Compare(licInfo.Harddisk, "DefaultHdSn", true) == 0
                    && string.Compare(licInfo.NetworkCard, "DefaultNwSn", true) == 0)
                    return false;

                //CPU
                if (string.Compare(licInfo.Cpu, SysInfo.Cpu, true) != 0 //验证通过
                    && string.Compare(licInfo.Cpu, "DefaultCpuSn", true) != 0) //默认序列号通过
                {
                    // Each stored serial must equal the machine's value (ignoring case) or be its
                    // placeholder, and a placeholder passes that part. With Cpu equal to the
                    // machine's, MainBoard "defaultmbsn", Harddisk equal to the machine's and
                    // NetworkCard "DefaultNwSn", every check passes and the result is true. If all
                    // four are placeholders, the first check has already returned false.
                    return false;
                }

                //Mainboard
                if (string.Compare(licInfo.MainBoard, SysInfo.MainBoard, true) != 0
                    && string.Compare(licInfo.MainBoard, "DefaultMbSn", true) != 0)
                {
                    // Reached when the stored mainboard serial is neither the machine's nor
                    // "DefaultMbSn".
                    return false;
                }

                //Harddisk
                if (string.Compare(licInfo.Harddisk, SysInfo.Harddisk, true) != 0
                    && string.Compare(licInfo.Harddisk, "DefaultHdSn", true) != 0)
                {
                    // Reached when the stored hard disk serial is neither the machine's nor
                    // "DefaultHdSn".
                    return false;
                }

                //NetworkCard
                if (string.Compare(licInfo.NetworkCard, "DefaultNwSn", true) == 0)
                    return true;

                // The stored card may match any of the machine's cards. For example, stored
                // "aa-bb" against AllNetworkCard {"AA-BB","CC-DD"} matches at index 0 ignoring
                // case and returns true.
                for (int i = 0; i < SysInfo.AllNetworkCard.Count; i++)
                {
                    if (string.Compare(licInfo.NetworkCard, SysInfo.AllNetworkCard[i], true) == 0)
                        return true;
                }

                // No network card on this machine matched the stored serial, and it was not the
                // placeholder.
                return false;
            }
            catch 
            {
                return false;
            }
        }


        #endregion
    }
}
