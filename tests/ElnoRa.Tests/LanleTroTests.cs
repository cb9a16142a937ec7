/*
 * Tests for the licence library. A LicenseInfo is turned into text with CreateLicenseContent,
 * written to a file with CreatLicenseFile and read back with ReadLicenseData. Other tests cover
 * hardware checks, licence XML parsing and model-file encoding. The tests share no state: each one
 * builds its own licence and temporary file.
 */
using System;
using System.IO;
using LanleTro;
using Xunit;

namespace ElnoRa.Tests
{
    public class LanleTroTests
    {
        /// <summary>
        /// Only the four serials differ between callers. The other fields are fixed, so L2 can
        /// check the serial number, licence type and sell type after the round trip.
        /// </summary>
        private static LicenseInfo NewLicense(string cpu, string mb, string hd, string nw)
        {
            LicenseInfo lic = new LicenseInfo();
            lic.LicenseSN = "AB12-CD34-EF56-GH78";
            lic.LicenseType = "Trial";
            lic.SellType = "Retail";
            lic.TeamSN = "TEAM-0001";
            lic.ApplyDate = lic.ActiveDate = new DateTime(2024, 1, 1);
            lic.ExpireDate = new DateTime(2025, 1, 1);
            lic.Cpu = cpu;
            lic.MainBoard = mb;
            lic.Harddisk = hd;
            lic.NetworkCard = nw;
            lic.IPAddress = "192.168.0.10";
            return lic;
        }

        private static LicenseInfo RealSerials()
        {
            return NewLicense("BFEBFBFF000906EA", "MB-42", "Disk 500GB", "00:11:22:33:44:55");
        }

        // Runs the reader on a file holding the given text.
        private static string ReadText(string text, out EmsLicenseData data)
        {
            // GetTempFileName creates the file. The finally block deletes it even when an
            // assertion fails, so no temporary files are left behind.
            string path = Path.GetTempFileName();
            try
            {
                // The write must report "OK" first, so a failing read points at the text and not
                // at a failed write.
                Assert.Equal("OK", EmsLicenseData.CreatLicenseFile(path, text));
                return EmsLicenseData.ReadLicenseData(path, out data);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void L1_LicenceContentIsWrittenAsAFile()
        {
            string content = LicenseHelper.CreateLicenseContent(RealSerials());
            Assert.Contains("@", content);
            // The serial number must not appear in plain form, but an '@' must be present. The
            // damaged-file test relies on that '@' to cut the text.
            Assert.DoesNotContain("AB12-CD34-EF56-GH78", content);

            string path = Path.GetTempFileName();
            Assert.Equal("OK", EmsLicenseData.CreatLicenseFile(path, content));
            Assert.Equal(content, File.ReadAllText(path));
            File.Delete(path);
        }

        [Fact]
        public void L2_LicenceFileReadsBack()
        {
            string content = LicenseHelper.CreateLicenseContent(RealSerials());
            EmsLicenseData data;
            Assert.Equal("OK", ReadText(content, out data));
            Assert.Equal("AB12-CD34-EF56-GH78", data.LicenseSN);
            Assert.Equal("Trial", data.LicenseType);
            Assert.Equal("Retail", data.SellType);
            // RawData holds exactly the text that was written, not a rebuilt copy.
            Assert.Equal(content, data.RawData);
        }

        [Fact]
        public void L3_HardwareCheckRefusesWhereSerialsCannotBeRead()
        {
            // The result must be false even though none of these serials is a default value.
            Assert.False(LicenseHelper.VerifyHardwareInfo(RealSerials()));
        }

        [Fact]
        public void L4_ModelFileTextRoundTrips()
        {
            using (EMEncrypt enc = new EMEncrypt())
            {
                string line = "<Model Name=\"模型1\" />";
                string encoded = enc.EncodeModelFile(line);
                // The encoded text must differ from the input, and decoding must return the exact
                // original, including the non-ASCII name.
                Assert.NotEqual(line, encoded);
                Assert.Equal(line, enc.DecodeModelFile(encoded));
            }
        }

        [Fact]
        public void DamagedLicenceFileGives1001()
        {
            string content = LicenseHelper.CreateLicenseContent(RealSerials());
            EmsLicenseData data;
            // There are three inputs: empty text, plain text, and the first half of the content
            // before its first '@'. For example, if '@' is at index 40, the first 20 characters
            // are used. Each must return EmsEC.EC1001.
            foreach (string text in new[] { "", "not a licence", content.Substring(0, content.IndexOf('@') / 2) })
                Assert.Equal(EmsEC.EC1001, ReadText(text, out data));
        }

        [Theory]
        [InlineData("<License><LicenseInfo LicType=\"Trial\" /></License>")]
        [InlineData("<License><LicenseInfo LicSN=\"AB12\" /></License>")]
        public void LicenceXmlMissingAnAttributeGivesNull(string xml)
        {
            // Each XML sample lacks either LicSN or LicType, and the parser must return null for
            // both.
            Assert.Null(LicenseHelper.Xml2ModelLicense(xml));
        }

        [Fact]
        public void AllDefaultSerialsCountAsNoSerials()
        {
            // The rule compares ignoring case, so any spelling of the four defaults is refused.
            Assert.False(LicenseHelper.VerifyHardwareInfo(
                NewLicense(SysInfo.DefaultCpuSn, SysInfo.DefaultMbSn, SysInfo.DefaultHdSn, SysInfo.DefaultNwSn)));
            Assert.False(LicenseHelper.VerifyHardwareInfo(
                NewLicense("DEFAULTCPUSN", "defaultmbsn", "DefaultHDSN", "defaultNWSN")));
        }
    }
}
