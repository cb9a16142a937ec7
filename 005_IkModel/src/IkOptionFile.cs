/*
 * Holds the settings of a user file, including a suffix and an item type, and converts them to and
 * from a single FileSetting XML element. Init resets every setting to its default and then lets
 * ParseXml override them from the text, so an empty text leaves the defaults.
 */
using System;
using System.Text;
using System.Linq;
using System.Xml;

using IkGlobal;
using IkCore;
using IkCore.DataFile;

namespace IkModel
{
    public class IkOptionFile : IkOptionModelObj
    {
        // auto props:

        public String Suffix { get; set; }

        // life:
        public IkOptionFile()
        {
            Init(null, "");
        }

        public IkOptionFile(BaseStream data)
        {
            Init(data, "");
        }

        public IkRtn Init(BaseStream data, string xml)
        {
            Name = "NoName";
            Psw = String.Empty;
            Suffix = String.Empty;
            Comment = String.Empty;
            ItemType = IkItemType.Ids.Docx;

            Data = data;

            ParseXml(xml);

            return IkRtn.Ok;
        }

        // load/save:

        public override void ParseXml(string text)
        {
            if (String.IsNullOrEmpty(text))
            {
                return;
            }

            // The parser is a shared document, so loading this text replaces whatever another
            // caller left in it.
            IkSys.XmlDoc.XmlResolver = null;
            IkSys.XmlDoc.LoadXml(text);

            // The element is expected right after the XML declaration, as BuildXml writes it. All
            // five attributes must be present, or reading Value throws.
            XmlNode node = IkSys.XmlDoc.ChildNodes[1];

            Name = node.Attributes["Name"].Value;
            Psw = node.Attributes["Psw"].Value;
            Suffix = node.Attributes["Suffix"].Value;
            Comment = node.Attributes["Comment"].Value;

            ItemType = IkItemType.TxtToId(node.Attributes["Type"].Value);
        }


        /// <summary>
        /// With no builder, a new text is started with a declaration. A given builder is appended
        /// to without one, and its whole content is returned.
        /// </summary>
        public override string BuildXml(StringBuilder text = null)
        {
            if (text == null)
            {
                text = new StringBuilder(1024);
                text.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            }

            // The values are formatted as they are written; the properties keep what they hold.
            text.Append("\r\n<FileSetting ");
            text.Append("Name=\"" + IkText.FormatValueByXMLKeyWord(Name) + "\" ");
            text.Append("Comment=\"" + IkText.FormatValueByXMLKeyWord(Comment) + "\" ");
            text.Append("Suffix=\"" + IkText.FormatValueByXMLKeyWord(Suffix) + "\" ");
            text.Append("Type=\"" + ItemType + "\" ");
            text.Append("Psw=\"" + IkText.FormatValueByXMLKeyWord(Psw) + "\" ");
            text.Append("/>");

            return text.ToString();
        }
    }
}
