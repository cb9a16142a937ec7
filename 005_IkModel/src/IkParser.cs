/*
 * Holds one shared parser per language and turns source code into highlighted HTML. ReadTokenXml
 * loads the token file once. Each child of the root element named CSharp or MsSql2000 gets a new
 * parser, which reads its token lists and colours from that child. ParseCode loads the file beside
 * the program on first use, then hands the code to the C# parser. BuildTokenXml writes both
 * parsers' settings back out as one languages element.
 */
using System.Text;
using System.Xml;
using System.Linq;
using IkCore.DataFile;

namespace IkModel
{
    /// <summary>
    /// 代码分析器
    /// </summary>
    public static class IkParser
    {
        public static bool Loaded { get; set; }
        internal static IkParserCSharp ParserCSharp { get; set; }
        internal static IkParserMsSql2000 ParserMsSql2000 { get; set; }

        public static void ReadTokenXml(string path)
        {
            // The flag is set only once the file is read, so a load that fails is tried again by
            // the next call.
            if (Loaded) return;

            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(path);
            // LastChild is the last top-level node, so the root element is found after any XML
            // declaration; children with other names are skipped.
            XmlNode root = xDoc.LastChild;
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.Name == "CSharp")
                {
                    ParserCSharp = new IkParserCSharp();
                    ParserCSharp.ReadLangXml(node);
                }
                else if (node.Name == "MsSql2000")
                {
                    ParserMsSql2000 = new IkParserMsSql2000();
                    ParserMsSql2000.ReadLangXml(node);
                }
            }
            Loaded = true;
        }

        public static string BuildTokenXml(string path)
        {
            StringBuilder sb = new StringBuilder(2 * 1024 * 1024);
            sb.Append(IkParserBase.XmlTitle);
            sb.Append("<languages>\r\n");
            // Both parsers must already exist, so the token file read earlier must have held both
            // language nodes.
            sb.Append(ParserCSharp.BuildLangXml());
            sb.Append(ParserMsSql2000.BuildLangXml());
            sb.Append("</languages>\r\n");
            return sb.ToString();
        }

        public static IkParseResult ParseCode(string code, IkParserId.Ids parserId)
        {
            // Loads the token XML shipped beside the program on the first parse.
            ReadTokenXml(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "IkToken.xml"));
            // Only the C# id returns a result; the MsSql2000 id and any other id give null.
            if (parserId == IkParserId.Ids.IkParserCSharp)
            {
                return ParserCSharp.Parse(code);
            }
            else if (parserId == IkParserId.Ids.IkParserMsSql2000)
            {
                return null;
            }
            return null;
        }
    }
}
