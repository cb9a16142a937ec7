/*
 * Holds the fields of a decoded licence file together with the file's raw text. ReadLicenseData
 * reads the file and decodes the part before the first '@' as the model licence, then parses that
 * XML into this type. Next it decodes Content with a key derived from LicenseSN and copies
 * SellType from the resulting details. It returns "OK" on success and "1001" at any failed step.
 * CreatLicenseFile writes text to a path and reports "OK" or an error code string.
 */
using System;
using WULib.IO;

namespace LanleTro
{
    public class EmsLicenseData
    {
        #region param

        private string licenseSN;
        public string LicenseSN
        {
            get { return licenseSN; }
            set { licenseSN = value; }
        }

        private string teamSN;
        public string TeamSN
        {
            get { return teamSN; }
            set { teamSN = value; }
        }

        private string licenseType;
        public string LicenseType
        {
            get { return licenseType; }
            set { licenseType = value; }
        }

        private string sellType;
        public string SellType
        {
            get { return sellType; }
            set { sellType = value; }
        }

        private string content;
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        private string rawData;
        public string RawData
        {
            get { return rawData; }
            set { rawData = value; }
        }

        #endregion param

        public EmsLicenseData()
        {
            LicenseSN = string.Empty;
            TeamSN = string.Empty;
            LicenseType = string.Empty;
            SellType = string.Empty;
            Content = string.Empty;
            RawData = string.Empty;
        }

        #region Read Write License File

        /// <summary>
        /// 读取路径下的License文件，获取license数据
        /// </summary>
        /// <param name="path"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ReadLicenseData(string path, out EmsLicenseData data)
        {
            // data is null until parsing succeeds; after that it stays set even if a later step
            // returns "1001".
            data = null;

            EMEncrypt enc = new EMEncrypt();

            var context = WUFile.ReadTextFile(path);

            // Empty or null text from the file gives "1001" before any decoding.
            if (string.IsNullOrEmpty(context)) return "1001";

            // The model licence is the part before "@"; the EMLib licence follows it.
            var text = enc.DecodeModelLicenseNew(context.Split('@')[0]);

            if (string.IsNullOrEmpty(text)) return "1001";

            data = LicenseHelper.Xml2ModelLicense(text);

            if (object.Equals(data, null)) return "1001";

            // RawData keeps the whole file text, including anything after '@'.
            data.RawData = context;

            // Content holds detail text encoded with the serial-derived DES key. Any exception
            // during its decode becomes an empty string, including one from a serial too short for
            // the key builders.
            var detailText = enc.DecodeModelLicenseDetailTextNew(data.LicenseSN, data.Content);

            if (string.IsNullOrEmpty(detailText)) return "1001";

            LicenseInfo detail = LicenseHelper.Xml2ModelLicenseDetail(detailText);

            // Only SellType is copied from the details; no other detail field is stored on data.
            data.SellType = detail.SellType;

            return "OK";
        }

        /// <summary>
        /// 从路径创建License文件
        /// </summary>
        /// <returns></returns>
        public static string CreatLicenseFile(string path, string content)
        {
            try
            {
                // A false result and an exception from WriteTextFile both give the same error
                // code.
                if (WUFile.WriteTextFile(path, content)) return "OK";

                return "ErrorCode:EMS-001-00-00030";
            }
            catch
            {
                return "ErrorCode:EMS-001-00-00030";
            }
        }

        #endregion Read Write License File
    }
}
