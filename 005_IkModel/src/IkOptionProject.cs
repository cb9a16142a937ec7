/*
 * Holds project settings and converts them to and from one ProjectSetting XML element. Init sets
 * the defaults, including BaseVersion at "0.1", before ParseXml, which leaves them unchanged when
 * the text is empty.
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
    public class IkOptionProject : IkOptionModelObj
    {
        // auto props:

        public String Version { get; set; }

        public String BaseVersion { get; set; }

        // life:
        public IkOptionProject()
        {
            Init(null, "");
        }

        public IkOptionProject(BaseStream data)
        {
            Init(data, "");
        }

        public IkRtn Init(BaseStream data, string xml)
        {
            Name = "NoName";
            Psw = String.Empty;
            Comment = String.Empty;
            BaseVersion = "0.1";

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

            IkSys.XmlDoc.XmlResolver = null;
            IkSys.XmlDoc.LoadXml(text);

            XmlNode node = IkSys.XmlDoc.ChildNodes[1];

            // The BaseVersion attribute is read into Version, while the BaseVersion property keeps
            // the value Init gave it. All four attributes must be present, or reading Value
            // throws.
            Version = node.Attributes["BaseVersion"].Value;
            Comment = node.Attributes["Comment"].Value;
            Name = node.Attributes["Name"].Value;
            Psw = node.Attributes["Psw"].Value;


        }


        /// <summary>
        /// A given builder is appended to without a declaration, and its whole content is returned.
        /// </summary>
        public override string BuildXml(StringBuilder text = null)
        {
            if (text == null)
            {
                text = new StringBuilder(1024);
                text.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            }

            //写入当前的基本文件信息

            text.Append("\r\n<ProjectSetting ");
            // The written version is always the literal "0.1"; neither Version nor BaseVersion is
            // consulted.
            text.Append("BaseVersion=\"0.1\" ");
            text.Append("Name=\"" + IkText.FormatValueByXMLKeyWord(Name) + "\" ");
            text.Append("Comment=\"" + IkText.FormatValueByXMLKeyWord(Comment) + "\" ");
            text.Append("Psw=\"" + IkText.FormatValueByXMLKeyWord(Psw) + "\" ");
            text.Append("/>");

            return text.ToString();
        }
    }
}
