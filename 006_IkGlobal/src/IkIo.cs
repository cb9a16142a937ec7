using System.IO;
using System.Text;
using System.Windows.Forms;

namespace IkGlobal
{
    public static class IkIo
    {
        /// <summary>
        /// Asks for an existing file; path keeps its value when the dialog is dismissed.
        /// </summary>
        public static IkRtn GetOpenFilePath(string filter, string dir, ref string path)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = filter;
                dlg.InitialDirectory = dir;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return IkRtn.Cancel;

                path = dlg.FileName;
            }
            return IkRtn.Ok;
        }

        /// <summary>
        /// UTF-8 unless the file starts with another byte order mark.
        /// </summary>
        public static string ReadTextFile(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }

        public static byte[] ReadStreamFile(string path)
        {
            return File.ReadAllBytes(path);
        }
    }
}
