/*
 * Wraps licence, EMLib licence and model-file text in two layers, DES first and then AES, each
 * with its own key pair. The Base64 result is then cut into fixed-size pieces, and every piece
 * except the last is reversed. Each public encode method has a decode method that undoes the same
 * steps in the opposite order, with the same piece sizes and key pairs, so changing one side
 * without the other breaks round trips. The crypto providers and the serial-based DES key fields
 * live on the instance and are overwritten by calls. Static helpers read CPU, disk, board, network
 * and IP values through WMI and DNS into an EMHardwareInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Management;
using System.Net;
using WULib.IO;

namespace LanleTro
{
    /// <summary>
    /// Implements IDisposable only to clear the two crypto providers. Calls on a shared instance
    /// overwrite keyDes, ivDes and the AES provider's Key and IV.
    /// </summary>
    public sealed class EMEncrypt : IDisposable
    {
        /// <summary>
        /// 加密RegionInfo文件所用的密钥
        /// </summary>
        private const string AESKey = "<LICENSE_AES_KEY>";
        /// <summary>
        /// AESKey and AESIv form the outer AES layer for both the model licence text and its detail
        /// text; the inner DES keys differ between those two.
        /// </summary>
        private const string AESIv = "<LICENSE_AES_IV>";

        /// <summary>
        /// Outer AES pair used only by EncodeEMLibLicenseNew and DecodeEMLibLicenseNew.
        /// </summary>
        private const string EMLibAESKey = "<EMLIB_AES_KEY>";
        private const string EMLibAESIv = "<EMLIB_AES_IV>";

        /// <summary>
        /// Outer AES pair used only by EncodeModelFile and DecodeModelFile.
        /// </summary>
        private const string AESModelFileKey = "<MODEL_FILE_AES_KEY>";
        private const string AESModelFileIv = "<MODEL_FILE_AES_IV>";

        #region 变量定义

        /// <summary>
        /// Both providers are created once in the constructor and reused by every encode and decode
        /// call. DES gets its key on each call through CreateEncryptor/CreateDecryptor, while AES
        /// has its Key and IV properties reassigned each time.
        /// </summary>
        private DESCryptoServiceProvider desCrypto;
        private RijndaelManaged aesCrypto;
        //DES加密解密所需密钥
        private string keyDes;
        /// <summary>
        /// keyDes and ivDes are not set by the constructor. They are recomputed from a licence
        /// serial at the start of each detail-text encode or decode, and keep the last serial's
        /// values afterwards.
        /// </summary>
        private string ivDes;
        /// <summary>
        /// Fixed DES pair for the model licence text, filled once by the constructor.
        /// </summary>
        private string keyMLDes;
        private string ivMLDes;
        /// <summary>
        /// Fixed DES pair for the EMLib licence text, filled once by the constructor.
        /// </summary>
        private string keyEMLibDes;
        private string ivEMLibDes;

        /// <summary>
        /// Fixed DES pair for model files, filled once by the constructor.
        /// </summary>
        private string keyModelFile;
        private string ivModelFile;

        //去掉换行所用的Split字符串
        string[] splitText = { "\r\n" };
        /// <summary>
        /// Static, so one value is shared by every instance; GenerateHDInfo returns a new object
        /// and does not store it here.
        /// </summary>
        private static EMHardwareInfo hdInfo;
        internal static EMHardwareInfo HDInfo
        {
            set { hdInfo = value; }
            get { return hdInfo; }
        }
        #endregion 变量定义

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public EMEncrypt()
        {
            // Only the fixed key pairs are loaded here; the serial-based pair for detail text is
            // built later by the methods that need it.
            desCrypto = new DESCryptoServiceProvider();
            aesCrypto = new RijndaelManaged();

            ivEMLibDes = BuildIvArrayForEMLib();
            keyEMLibDes = BuildKeyArrayForEMLib();

            keyMLDes = BuildKeyArrayForModelLic();
            ivMLDes = BuildIvArrayModelLic();

            keyModelFile = BuildKeyArrayForModelFile();
            ivModelFile = BuildIvArrayForModelFile();

            splitText[0] = "\r\n";
        }
        #endregion 构造函数

        /// <summary>
        /// 按系统奇偶数切割字符串，每一字符串内的字符进行倒序
        /// </summary>
        /// <param name="strText"></param>
        /// <param name="even"></param>
        /// <param name="odd"></param>
        /// <returns></returns>
        private List<string> SplitStringByLength(string strText, int even, int odd)
        {
            // Cuts text into pieces of one length, chosen by the parity of the whole text: even
            // length uses even, odd length uses odd. The reversing is done by callers, not here.
            // Example with 33/22: 70 chars give pieces of 33, 33 and 4; 47 chars give 22, 22 and
            // 3. Base64 text from EncodeAES always has a length that is a multiple of 4, so
            // encoding always takes the even size.
            List<string> collect = new List<string>();
            int flag = (strText.Length % 2 == 0) ? even : odd;
            int strStart = 0;

            // The strict > keeps the final piece non-empty for non-empty text: 66 chars with size
            // 33 give two pieces of 33, not two plus an empty one. Empty text yields a list with
            // one empty string, which callers still read at index Count - 1.
            while (strText.Length - strStart > flag)
            {
                collect.Add(strText.Substring(strStart, flag));

                strStart += flag;
            }
            collect.Add(strText.Substring(strStart));

            return collect;
        }

        /// <summary>
        /// 翻转字符串
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        private string ReverseString(string strText)
        {
            // Reversing is its own inverse, which is what lets decoding reuse this method to undo
            // encoding.
            StringBuilder rtnValue = new StringBuilder(strText.Length);
            for (int index = strText.Length - 1; index >= 0; index--)
            {
                rtnValue.Append(strText[index]);
            }
            return rtnValue.ToString();
        }

        /// <summary>
        /// 获取License文件路径
        /// </summary>
        /// <returns>返回 License 文件路径</returns>
        public string getLicFilePath()
        {
            // The path is built from the application base directory, not the current working
            // directory.
            string appDir = AppDomain.CurrentDomain.BaseDirectory;
            string licppExcDllPath = appDir + "\\dll\\lic.License";
            return licppExcDllPath;
        }

        #region 新加密方法

        /// <summary>
        /// 加密ModelLicense详细文本内容
        /// </summary>
        /// <param name="lic"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public string EncodeModelLicenseDetailTextNew(LicenseInfo lic, string content)
        {
            // Key and IV are derived from this licence's serial, so the detail text decodes only
            // with the same serial; they overwrite the instance fields keyDes and ivDes.
            keyDes = BuildKeyArrayForModelLic(lic.LicenseSN);
            ivDes = BuildIvArrayForModelLic(lic.LicenseSN);

            // DES is applied first and AES second; every decode method runs AES first and DES
            // second to undo this order.
            string strTempDes = EncodeDES(content, keyDes, ivDes);
            string strTempAES = EncodeAES(strTempDes, AESKey, AESIv);

            // 33 and 22 are the piece sizes shared with DecodeModelLicenseDetailTextNew; changing
            // one side breaks decoding of existing text.
            List<string> tmp = this.SplitStringByLength(strTempAES, 33, 22);

            string strReturn = string.Empty;

            for (int i = 0; i < tmp.Count - 1; i++)
            {
                strReturn += this.ReverseString(tmp[i]);
            }
            // The last piece is appended unreversed. Decoding splits at the same boundaries, since
            // reversing keeps each piece's length, and reverses the same pieces back.
            strReturn += tmp[tmp.Count - 1];

            return strReturn;
        }

        /// <summary>
        /// 加密Model License
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public string EncodeModelLicenseTextNew(string content)
        {
            // Uses the fixed model-licence DES pair, not a serial-based one, so
            // DecodeModelLicenseNew can read this text before any serial is known.
            string strTempDes = EncodeDES(content, keyMLDes, ivMLDes);
            string strTempAES = EncodeAES(strTempDes, AESKey, AESIv);

            List<string> tmp = this.SplitStringByLength(strTempAES, 33, 22);

            string strReturn = "";

            for (int i = 0; i < tmp.Count - 1; i++)
            {
                strReturn += this.ReverseString(tmp[i]);
            }
            strReturn += tmp[tmp.Count - 1];

            return strReturn;
        }

        /// <summary>
        /// Undoes EncodeModelLicenseTextNew by re-reversing the pieces to rebuild the Base64 AES
        /// text, then removing AES and DES. If DES decoding fails, DecodeDES hands back its input,
        /// so the result is then the inner Base64 text rather than an empty string.
        /// </summary>
        public string DecodeModelLicenseNew(string context)
        {
            List<string> tmp = this.SplitStringByLength(context, 33, 22);

            string strTempAES = "";
            for (int i = 0; i < tmp.Count - 1; i++)
            {
                strTempAES += this.ReverseString(tmp[i]);
            }
            strTempAES += tmp[tmp.Count - 1];

            string strTempDes = DecodeAES(strTempAES, AESKey, AESIv);
            // Text that is not this licence's encoding decodes to "": say so instead of throwing.
            if (string.IsNullOrEmpty(strTempDes)) return string.Empty;
            string plaintext = DecodeDES(strTempDes, keyMLDes, ivMLDes);

            return plaintext;
        }

        /// <summary>
        /// 解密Model License详细文本内容
        /// </summary>
        /// <param name="licenseSN"></param>
        /// <param name="encodeText"></param>
        /// <returns></returns>
        public string DecodeModelLicenseDetailTextNew(string licenseSN, string encodeText)
        {
            // Any exception becomes an empty string, including an IndexOutOfRangeException from a
            // serial too short for the key builders.
            try
            {
                keyDes = BuildKeyArrayForModelLic(licenseSN);
                ivDes = BuildIvArrayForModelLic(licenseSN);

                List<string> tmp = this.SplitStringByLength(encodeText, 33, 22);

                string strTempAES = "";
                for (int i = 0; i < tmp.Count - 1; i++)
                {
                    strTempAES += this.ReverseString(tmp[i]);
                }
                strTempAES += tmp[tmp.Count - 1];

                string strTempDes = DecodeAES(strTempAES, AESKey, AESIv);
                // If the AES step fails, strTempDes is empty and DecodeDES throws
                // ArgumentException, which the catch turns into an empty string.
                string plaintext = DecodeDES(strTempDes, keyDes, ivDes);

                return plaintext;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 生成ModelLicense模块内的DES加密密钥
        /// </summary>
        /// <param name="licenseSN"></param>
        /// <returns></returns>
        private string BuildKeyArrayForModelLic(string licenseSN)
        {
            // Dashes are removed first. Temp1 takes the characters at positions 0, 2, 4 and 6, and
            // Temp2 the last four characters read backwards, each mapped to one character. A digit
            // becomes the char 65 higher ('0' to 'q', '9' to 'z'), a letter becomes the last
            // decimal digit of its code ('A' is 65, giving '5'), and anything else is kept. The
            // key is Temp2 reversed followed by Temp1 reversed. Example: "AB12-CD34" gives Temp1
            // "5r7t", Temp2 "ut87" and key "78tut7r5".
            try
            {
                short tempNum = 65;
                string Temp1 = string.Empty;
                string Temp2 = string.Empty;
                string key = string.Empty;

                string tempSN = licenseSN.Replace("-", "");

                // Needs at least seven characters after dashes are removed; a shorter serial makes
                // tempSN[6] throw IndexOutOfRangeException, which the catch rethrows.
                for (int i = 0; i < 7 && Temp1.Length < 4; i += 2)
                {
                    if (tempSN[i] >= '0' && tempSN[i] <= '9')
                    {
                        Temp1 += ((Char)(tempNum + (short)tempSN[i])).ToString();

                        continue;
                    }

                    if ((tempSN[i] >= 'A' && tempSN[i] <= 'Z') || (tempSN[i] >= 'a' && tempSN[i] <= 'z'))
                    {
                        string tempValue = ((short)tempSN[i]).ToString();

                        Temp1 += tempValue.Substring(tempValue.Length - 1, 1);

                        continue;
                    }

                    Temp1 += tempSN[i].ToString();

                }

                // Scans from the last character backwards, so Temp2 is built in reverse order and
                // reversed again below.
                for (int i = tempSN.Length - 1; i >= 0 && Temp2.Length < 4; i--)
                {


                    if (tempSN[i] >= '0' && tempSN[i] <= '9')
                    {
                        Temp2 += ((Char)(tempNum + (short)tempSN[i])).ToString();

                        continue;
                    }

                    if ((tempSN[i] >= 'A' && tempSN[i] <= 'Z') || (tempSN[i] >= 'a' && tempSN[i] <= 'z'))
                    {
                        string tempValue = ((short)tempSN[i]).ToString();

                        Temp2 += tempValue.Substring(tempValue.Length - 1, 1);

                        continue;
                    }

                    Temp2 += tempSN[i].ToString();

                }

                // Reversing both halves gives eight characters when both are full, which is the
                // length EncodeDES and DecodeDES read from the key.
                for (int i = Temp2.Length - 1; i >= 0; i--)
                {
                    key += Temp2[i].ToString();
                }

                for (int i = Temp1.Length - 1; i >= 0; i--)
                {
                    key += Temp1[i].ToString();
                }

                return key;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 生成ModelLicense模块内的DES加密向量
        /// </summary>
        /// <param name="licenseSN"></param>
        /// <returns></returns>
        private string BuildIvArrayForModelLic(string licenseSN)
        {
            // Built the same way as the key, but Temp1 takes positions 3, 5, 7 and 9, and Temp2
            // starts four characters before the end. Example: "AB12-CD34-EF56" gives Temp1 "s8u0"
            // from '2', 'D', '4', 'F', Temp2 "9ut8" from 'E', '4', '3', 'D', and the IV
            // "8tu90u8s".
            try
            {
                short tempNum = 65;
                string Temp1 = string.Empty;
                string Temp2 = string.Empty;
                string iv = string.Empty;

                string tempSN = licenseSN.Replace("-", "");

                // Needs at least ten characters after dashes are removed, or tempSN[9] throws.
                for (int i = 3; i < 10 && Temp1.Length < 4; i += 2)
                {
                    if (tempSN[i] >= '0' && tempSN[i] <= '9')
                    {
                        Temp1 += ((Char)(tempNum + (short)tempSN[i])).ToString();

                        continue;
                    }

                    if ((tempSN[i] >= 'A' && tempSN[i] <= 'Z') || (tempSN[i] >= 'a' && tempSN[i] <= 'z'))
                    {
                        string tempValue = ((short)tempSN[i]).ToString();

                        Temp1 += tempValue.Substring(tempValue.Length - 1, 1);

                        continue;
                    }

                    Temp1 += tempSN[i].ToString();

                }

                for (int i = tempSN.Length - 4; i >= 0 && Temp2.Length < 4; i--)
                {
                    if (tempSN[i] >= '0' && tempSN[i] <= '9')
                    {
                        Temp2 += ((Char)(tempNum + (short)tempSN[i])).ToString();

                        continue;
                    }

                    if ((tempSN[i] >= 'A' && tempSN[i] <= 'Z') || (tempSN[i] >= 'a' && tempSN[i] <= 'z'))
                    {
                        string tempValue = ((short)tempSN[i]).ToString();

                        Temp2 += tempValue.Substring(tempValue.Length - 1, 1);

                        continue;
                    }

                    Temp2 += tempSN[i].ToString();

                }

                for (int i = Temp2.Length - 1; i >= 0; i--)
                {
                    iv += Temp2[i].ToString();
                }

                for (int i = Temp1.Length - 1; i >= 0; i--)
                {
                    iv += Temp1[i].ToString();
                }

                return iv;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fixed key for the model licence text itself, unlike the serial-based key used for its
        /// detail text.
        /// </summary>
        private string BuildKeyArrayForModelLic()
        {
            return "<MODEL_LIC_DES_KEY>";
        }

        private string BuildIvArrayModelLic()
        {
            return "<MODEL_LIC_DES_IV>";
        }

        #endregion 新加密方法

        #region 新加解密

        /// <summary>
        /// 编码EMLib.License文件内容
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public string EncodeEMLibLicenseNew(string content)
        {
            // Same DES-then-AES scheme as the model licence, but with the EMLib key pairs and
            // piece sizes 35 and 24, which DecodeEMLibLicenseNew must match.
            string strTempDes = EncodeDES(content, keyEMLibDes, ivEMLibDes);
            string strTempAES = EncodeAES(strTempDes, EMLibAESKey, EMLibAESIv);

            List<string> tmp = this.SplitStringByLength(strTempAES, 35, 24);

            string strReturn = "";

            for (int i = 0; i < tmp.Count - 1; i++)
            {
                strReturn += this.ReverseString(tmp[i]);
            }
            strReturn += tmp[tmp.Count - 1];

            return strReturn;
        }

        /// <summary>
        /// 解码EMLib.License文件内容
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public string DecodeEMLibLicenseNew(string content)
        {
            List<string> tmp = this.SplitStringByLength(content, 35, 24);

            string strTempAES = "";
            for (int i = 0; i < tmp.Count - 1; i++)
            {
                strTempAES += this.ReverseString(tmp[i]);
            }
            strTempAES += tmp[tmp.Count - 1];

            // Unlike DecodeModelLicenseNew there is no empty check: if AES decoding fails,
            // DecodeDES receives an empty string and throws ArgumentException to the caller.
            string strTempDes = DecodeAES(strTempAES, EMLibAESKey, EMLibAESIv);
            string plaintext = DecodeDES(strTempDes, keyEMLibDes, ivEMLibDes);

            return plaintext;
        }

        /// <summary>
        /// 生成EMLib.License模块内的DES加密密钥
        /// </summary>
        /// <returns></returns>
        private string BuildKeyArrayForEMLib()
        {
            return "<EMLIB_DES_KEY>";
        }

        /// <summary>
        /// 生成EMLib.License模块内的DES加密向量
        /// </summary>
        /// <returns></returns>
        private string BuildIvArrayForEMLib()
        {
            return "<EMLIB_DES_IV>";
        }

        #endregion 新加解密

        #region Modelfile Encode/Decode

        /// <summary>
        /// Model 文件编码
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public string EncodeModelFile(string content)
        {
            // Model files use their own key pairs and piece sizes 29 and 18, matched by
            // DecodeModelFile.
            string strTempDes = EncodeDES(content, keyModelFile, ivModelFile);
            string strTempAES = EncodeAES(strTempDes, AESModelFileKey, AESModelFileIv);

            List<string> tmp = this.SplitStringByLength(strTempAES, 29, 18);

            string strReturn = "";

            for (int i = 0; i < tmp.Count - 1; i++)
            {
                strReturn += this.ReverseString(tmp[i]);
            }
            strReturn += tmp[tmp.Count - 1];

            return strReturn;
        }

        /// <summary>
        /// Model 文件解码
        /// </summary>
        /// <param name="encodeText"></param>
        /// <returns></returns>
        public string DecodeModelFile(string encodeText)
        {
            List<string> tmp = this.SplitStringByLength(encodeText, 29, 18);

            string strTempAES = "";
            for (int i = 0; i < tmp.Count - 1; i++)
            {
                strTempAES += this.ReverseString(tmp[i]);
            }
            strTempAES += tmp[tmp.Count - 1];

            // A failed AES step leads DecodeDES to throw ArgumentException here too, as in
            // DecodeEMLibLicenseNew.
            string strTempDes = DecodeAES(strTempAES, AESModelFileKey, AESModelFileIv);
            string plaintext = DecodeDES(strTempDes, keyModelFile, ivModelFile);

            return plaintext;
        }

        /// <summary>
        /// 生成ModelFile模块内的DES加密密钥
        /// </summary>
        /// <returns></returns>
        private string BuildKeyArrayForModelFile()
        {
            return "<MODEL_FILE_DES_KEY>";
        }

        /// <summary>
        /// 生成ModelFile模块内的DES加密向量
        /// </summary>
        /// <returns></returns>
        private string BuildIvArrayForModelFile()
        {
            return "<MODEL_FILE_DES_IV>";
        }

        #endregion

        #region 加密解密
        /// <summary>
        /// des加密数据
        /// </summary>
        /// <param name="data">要加密的数据</param>
        /// <returns>加密后的数据</returns>
        private string EncodeDES(string data, string key, string iv)
        {
            // Null or empty data, key or IV throws before the try, so these errors reach the
            // caller while later failures do not.
            if (string.IsNullOrEmpty(data))
                throw new ArgumentException("Parameter is invalid.");

            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("Parameter is invalid.");

            if (string.IsNullOrEmpty(iv))
                throw new ArgumentException("Parameter is invalid.");

            MemoryStream mStream = null;

            //去掉换行
            string[] dataSplit = data.Split(splitText, StringSplitOptions.RemoveEmptyEntries);
            string tmpStr = string.Empty;

            // Joining the split pieces drops every "\r\n" pair, while a lone '\r' or '\n' stays.
            // Decoding cannot restore the removed breaks, and data made only of "\r\n" encrypts an
            // empty string.
            for (int i = 0; i < dataSplit.Length; ++i)
            {
                tmpStr += dataSplit[i];
            }

            try
            {
                //创建加密转换器的key参数
                byte[] k = Encoding.UTF8.GetBytes(key.Substring(0, 8));

                // Only the first 8 characters of key and IV are used; for ASCII text UTF-8 gives
                // the 8 bytes DES needs. Text shorter than 8 characters makes Substring throw
                // inside the try.
                byte[] v = Encoding.UTF8.GetBytes(iv.Substring(0, 8));

                byte[] src = Encoding.UTF8.GetBytes(tmpStr);

                var iCTransform = desCrypto.CreateEncryptor(k, v);

                mStream = new MemoryStream();
                var cStream = new CryptoStream(mStream, iCTransform, CryptoStreamMode.Write);

                cStream.Write(src, 0, src.Length);

                // FlushFinalBlock writes the padded last block into mStream before ToArray reads
                // it.
                cStream.FlushFinalBlock();

                byte[] ret = mStream.ToArray();

                return Convert.ToBase64String(ret);
            }
            catch
            {
                // On any failure the original data, line breaks included, is returned as if it
                // were the result, so callers get text rather than an exception.
                return data;
            }
            finally
            {
                if (mStream != null) mStream.Dispose();
            }
        }

        /// <summary>
        /// des解密数据
        /// </summary>
        /// <param name="data">要解密的数据</param>
        /// <returns>解密后的数据</returns>
        private string DecodeDES(string data, string key, string iv)
        {
            if (string.IsNullOrEmpty(data))
                throw new ArgumentException("Parameter is invalid.");

            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("Parameter is invalid.");

            if (string.IsNullOrEmpty(iv))
                throw new ArgumentException("Parameter is invalid.");

            MemoryStream mStream = null;

            try
            {
                //创建解密转换器的key参数
                byte[] k1 = Encoding.UTF8.GetBytes(key.Substring(0, 8));

                byte[] v1 = Encoding.UTF8.GetBytes(iv.Substring(0, 8));
                // Data that is not valid Base64 throws here and is returned unchanged by the
                // catch.
                byte[] src = Convert.FromBase64String(data);

                var iCTransform = desCrypto.CreateDecryptor(k1, v1);

                mStream = new MemoryStream();
                var cStream = new CryptoStream(mStream, iCTransform, CryptoStreamMode.Write);

                cStream.Write(src, 0, src.Length);

                cStream.FlushFinalBlock();

                return Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch
            {
                // Returning the input on failure means a caller sees the still-encoded text, not
                // an empty string, when the key or data is wrong.
                return data;
            }
            finally
            {
                if (mStream != null) mStream.Dispose();
            }
        }

        /// <summary>
        /// aes加密数据
        /// </summary>
        /// <param name="data">要加密的数据</param>
        /// <returns>加密后的数据</returns>
        private string EncodeAES(string data, string key, string iv)
        {
            if (string.IsNullOrEmpty(data))
                throw new ArgumentException("Parameter is invalid.");

            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("Parameter is invalid.");

            if (string.IsNullOrEmpty(iv))
                throw new ArgumentException("Parameter is invalid.");

            // Key text is padded with spaces or cut to 32 characters, and IV text to 16. For ASCII
            // text these give a 32-byte AES-256 key and a 16-byte IV; for example, a 10-character
            // key gets 22 spaces appended.
            string strKey = key;
            string strIv = iv;

            //报错:Specified KeySize is not valid for this algorithm
            strKey = (strKey.Length < 32) ? strKey.PadRight(32, ' ') : strKey.Substring(0, 32);
            strIv = (strIv.Length < 16) ? strIv.PadRight(16, ' ') : strIv.Substring(0, 16);

            // The shared provider's Key and IV are replaced on every call, before the encryptor is
            // created from them.
            aesCrypto.Key = Encoding.UTF8.GetBytes(strKey);
            aesCrypto.IV = Encoding.UTF8.GetBytes(strIv);


            ICryptoTransform ct = aesCrypto.CreateEncryptor();
            byte[] bytSourceData = Encoding.UTF8.GetBytes(data);

            // Not wrapped in try, so encryption errors propagate to the caller, unlike DecodeAES,
            // which returns an empty string.
            byte[] bytResultData = ct.TransformFinalBlock(bytSourceData, 0, bytSourceData.Length);

            return Convert.ToBase64String(bytResultData);
        }

        /// <summary>
        /// aes解密数据
        /// </summary>
        /// <param name="data">要解密的数据</param>
        /// <returns>解密后的数据</returns>
        private string DecodeAES(string data, string key, string iv)
        {
            if (string.IsNullOrEmpty(data))
                throw new ArgumentException("Parameter is invalid.");

            if (string.IsNullOrEmpty(key))
                throw new ArgumentException("Parameter is invalid.");

            if (string.IsNullOrEmpty(iv))
                throw new ArgumentException("Parameter is invalid.");

            try
            {
                string strKey = key;
                string strIv = iv;

                //报错:Specified KeySize is not valid for this algorithm
                strKey = (strKey.Length < 32) ? strKey.PadRight(32, ' ') : strKey.Substring(0, 32);
                strIv = (strIv.Length < 16) ? strIv.PadRight(16, ' ') : strIv.Substring(0, 16);

                aesCrypto.Key = Encoding.UTF8.GetBytes(strKey);
                aesCrypto.IV = Encoding.UTF8.GetBytes(strIv);

                ICryptoTransform de = aesCrypto.CreateDecryptor();
                // Invalid Base64, a wrong key or bad padding throw inside the try and end as an
                // empty string, the signal DecodeModelLicenseNew checks for.
                byte[] bytSourceData = Convert.FromBase64String(data);

                byte[] bytResultData = de.TransformFinalBlock(bytSourceData, 0, bytSourceData.Length);

                return Encoding.UTF8.GetString(bytResultData);
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion

        #region 组织系统数据
        /// <summary>
        /// 生成服务器的硬件编码
        /// </summary>
        /// <returns>硬件编码</returns>
        public static EMHardwareInfo GenerateHDInfo()
        {
            // Each value is read through WMI or DNS at call time. No call here is caught, so any
            // one that throws makes this method throw.
            EMHardwareInfo hdInfo = new EMHardwareInfo();

            hdInfo.Cpu = EMEncrypt.GetCpuSN();
            hdInfo.Harddisk = EMEncrypt.GetHarddiskSN();
            hdInfo.IPAddr = EMEncrypt.GetIPAddr();
            hdInfo.MainBoard = EMEncrypt.GetMainBoardSN();
            hdInfo.NetworkCard = EMEncrypt.GetActiveNetworkCardSN();
            hdInfo.AllNetworkCards = EMEncrypt.GetAllNetworkCardSN();

            return hdInfo;
        }

        /// <summary>
        /// 获取当前主机IP地址
        /// </summary>
        /// <returns></returns>
        internal static string GetIPAddr()
        {
            string hostName = Dns.GetHostName();
            IPHostEntry IPEntry = Dns.GetHostEntry(hostName);
            IPAddress[] addr = IPEntry.AddressList;

            // Takes the first address DNS lists for this host, whatever its address family; an
            // empty list throws.
            return addr[0].ToString();
        }

        /// <summary>
        /// 获取CPU序列号
        /// </summary>
        /// <returns></returns>
        internal static string GetCpuSN()
        {
            string cpuSN = "";

            // Returns the ProcessorId of the first processor enumerated, or an empty string if
            // there is none.
            using (ManagementClass mc = new ManagementClass("Win32_Processor"))
            {
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    cpuSN = mo.Properties["ProcessorId"].Value.ToString();
                    break;
                }
            }

            return cpuSN;
        }

        /// <summary>
        /// 获取硬盘序列号
        /// </summary>
        /// <returns></returns>
        internal static string GetHarddiskSN()
        {
            string harddiskSN = "";

            using (ManagementClass mc = new ManagementClass("Win32_DiskDrive"))
            {
                ManagementObjectCollection moc1 = mc.GetInstances();
                foreach (ManagementObject mo1 in moc1)
                {
                    // Reads the Model property, not a serial number, from the first disk drive
                    // enumerated.
                    harddiskSN = mo1.Properties["Model"].Value.ToString();
                    break;
                }
            }

            return harddiskSN;
        }

        /// <summary>
        /// 获取可用网卡MAC序列号
        /// </summary>
        /// <returns></returns>
        internal static string GetActiveNetworkCardSN()
        {
            string networkCardSN = "";

            using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
            {
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Only adapters with IPEnabled true count; the first one's MAC is returned, or
                    // an empty string if none is enabled.
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        networkCardSN = mo.Properties["MacAddress"].Value.ToString();
                        break;
                    }
                }
            }

            return networkCardSN;
        }

        internal static List<string> GetAllNetworkCardSN()
        {
            List<string> networkCardSN = new List<string>();

            using (ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration"))
            {
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Every adapter configuration with a MAC address is added, enabled or not, in
                    // enumeration order.
                    if (mo.Properties["MacAddress"].Value != null) networkCardSN.Add(mo.Properties["MacAddress"].Value.ToString());
                }
            }

            return networkCardSN;
        }

        /// <summary>
        /// 获取主板序列号
        /// </summary>
        /// <returns></returns>
        internal static string GetMainBoardSN()
        {
            string mainBoardSN = "";

            using (ManagementClass mc = new ManagementClass("WIN32_BaseBoard"))
            {
                ManagementObjectCollection moc2 = mc.GetInstances();
                foreach (ManagementObject mo2 in moc2)
                {
                    // Uses the SerialNumber of the first baseboard enumerated, or an empty string
                    // if there is none.
                    mainBoardSN = mo2["SerialNumber"].ToString();

                    break;
                }
            }

            return mainBoardSN;
        }
        #endregion 组织系统数据

        #region IDisposable 获取实现
        public void Dispose()
        {
            // Clear releases the resources of both providers created in the constructor.
            desCrypto.Clear();
            aesCrypto.Clear();
        }
        #endregion IDisposable 获取实现
    }
}
