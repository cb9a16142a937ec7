/*
 * Keeps the list of recently opened knowledge-base paths in IkSetting.xml in the application's
 * base directory. Load parses the file when it exists and appends the Path attribute of each
 * KbFile under RecentKbs to the list, adding to what is already there rather than replacing it.
 * Save rebuilds the whole file from the list by string concatenation through BuildXML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using IkGlobal;

namespace ElnoRa
{
    public class IkSetting
    {
        /// <summary>
        /// Static, so every instance reads and writes the same file.
        /// </summary>
        public static string FilePath = AppDomain.CurrentDomain.BaseDirectory + "IkSetting.xml";

        public List<string> RecentKbs { get; set; }

        public IkSetting()
        {
            RecentKbs = new List<string>();
        }

        public IkRtn Load()
        {
            try
            {
                // A missing file is not an error: the list is left as it is and Ok is returned.
                if (!File.Exists(FilePath))
                    return IkRtn.Ok;

                XmlDocument oXDoc = new XmlDocument();
                oXDoc.XmlResolver = null;
                oXDoc.Load(FilePath);
                // LastChild is the root because the XML declaration Save writes comes first and
                // the IkSetting element last.
                XmlNode cSettingNode = oXDoc.LastChild;
                GetValueFromXml(cSettingNode);
            }
            catch
            {
                // Any failure, such as malformed XML or a KbFile without a Path attribute, yields
                // Error; entries added before the failure remain in the list.
                return IkRtn.Error;
            }

            return IkRtn.Ok;
        }

        public IkRtn Save()
        {
            // CreateText replaces any existing file and writes UTF-8, matching the declaration
            // written below.
            StreamWriter sw = File.CreateText(FilePath);
            string content = string.Empty;
            content += "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n";

            content += BuildXML();

            sw.WriteLine(content);
            sw.Close();

            return IkRtn.Ok;
        }

        public string BuildXML()
        {
            string cContent = "<IkSetting>\r\n";
            cContent += BuildSettingXml();
            cContent += "</IkSetting>\r\n";
            return cContent;
        }

        public string BuildSettingXml()
        {
            string cContent = string.Empty;
            cContent += BuildRecentFilesXml();
            return cContent;
        }

        protected string BuildRecentFilesXml()
        {
            string cContent = string.Empty;
            cContent += "\t<RecentKbs>\r\n";
            foreach (string str in RecentKbs)
            {
                // Escape turns quotes, ampersands and angle brackets into entities, so a path like
                // a'b is written as a&apos;b and cannot end the single-quoted attribute early.
                cContent += "\t\t<KbFile Path='" + System.Security.SecurityElement.Escape(str) + "' />\r\n";
            }

            cContent += "\t</RecentKbs>\r\n";

            return cContent;
        }

        public void GetValueFromXml(XmlNode cNode)
        {
            GetRelationFromXml(cNode);
        }

        public void GetRelationFromXml(XmlNode cNode)
        {
            foreach (XmlNode cChildNode in cNode.ChildNodes)
            {
                // Element names are matched case-sensitively; any other children are ignored.
                if (cChildNode.Name == "RecentKbs")
                {
                    foreach (XmlNode item in cChildNode.ChildNodes)
                    {
                        if (item.Name == "KbFile")
                        {
                            string path = item.Attributes["Path"].Value;
                            RecentKbs.Add(path);
                        }
                    }
                }
            }
        }
    }
}
