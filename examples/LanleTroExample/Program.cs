/*
 * Runs the LanleTro calls one after another with fixed sample values and prints each result to the
 * console. The licence text built from the sample LicenseInfo is written to a file in the temp
 * folder, read back into an EmsLicenseData and then deleted. After that, one model line is encoded
 * and decoded again. Last, the same sample licence goes to the hardware check.
 */
using System;
using System.IO;
using LanleTro;

namespace LanleTroExample
{
    // Writes a licence file, reads it back, encodes a line of model-file text and asks the
    // hardware check.
    internal static class Program
    {
        private static void Main()
        {
            LicenseInfo lic = new LicenseInfo();
            lic.LicenseSN = "AB12-CD34-EF56-GH78";
            lic.LicenseType = "Trial";
            lic.SellType = "Retail";
            lic.TeamSN = "TEAM-0001";
            lic.ApplyDate = DateTime.Today;
            lic.ActiveDate = DateTime.Today;
            lic.ExpireDate = DateTime.Today.AddYears(1);
            lic.IsActive = true;
            lic.Cpu = "BFEBFBFF000906EA";
            lic.MainBoard = "MB-42";
            lic.Harddisk = "Disk 500GB";
            lic.NetworkCard = "00:11:22:33:44:55";
            lic.IPAddress = "192.168.0.10";

            string path = Path.Combine(Path.GetTempPath(), "LanleTroExample.License");
            string content = LicenseHelper.CreateLicenseContent(lic);
            Console.WriteLine("Write:  " + EmsLicenseData.CreatLicenseFile(path, content));

            EmsLicenseData data;
            string code = EmsLicenseData.ReadLicenseData(path, out data);
            Console.WriteLine("Read:   " + code);
            // The fields are printed only when the read produced an object; the code printed above
            // is shown either way.
            if (data != null)
                Console.WriteLine("        LicenseSN={0} LicenseType={1} SellType={2}",
                    data.LicenseSN, data.LicenseType, data.SellType);
            File.Delete(path);

            // EMEncrypt is disposable, so the using block releases it once both calls have run.
            using (EMEncrypt enc = new EMEncrypt())
            {
                // The line holds non-ASCII characters, so the printout shows whether they come
                // back unchanged from the decode.
                string line = "<Model Name=\"模型1\" Version=\"2\" />";
                string encoded = enc.EncodeModelFile(line);
                Console.WriteLine("Model:  " + line);
                Console.WriteLine("Encoded " + encoded);
                Console.WriteLine("Decoded " + enc.DecodeModelFile(encoded));
            }

            // Refuses where the machine's serials cannot be read (WMI is missing under Mono).
            Console.WriteLine("Hardware check: " + LicenseHelper.VerifyHardwareInfo(lic));
        }
    }
}
