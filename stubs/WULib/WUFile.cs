// Stand-in for WULib (not served by any registry): only the members the project calls.
using System.IO;
using System.Text;

namespace WULib.IO
{
    public static class WUFile
    {
        /// <summary>
        /// The whole file as UTF-8 text; a missing or unreadable file reads as empty.
        /// </summary>
        public static string ReadTextFile(string path)
        {
            try
            {
                return File.ReadAllText(path, Encoding.UTF8);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes the text as UTF-8, replacing the file; false when it cannot be written.
        /// </summary>
        public static bool WriteTextFile(string path, string text)
        {
            try
            {
                File.WriteAllText(path, text, Encoding.UTF8);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
