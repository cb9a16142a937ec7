/*
 * Option object whose fields are stored as XML text in the item's data. ParseXml turns the stream
 * bytes into text for a parse step, and Save stores the XML that BuildXml produces through the
 * inherited encoded-text path.
 */
using System.Text;
using IkCore.DataFile;

namespace IkModel
{
    public class IkOptionModelObj : IkFile
    {
        public string Name { get; set; }
        public string Psw { get; set; }
        public string Comment { get; set; }
        public IkItemType.Ids ItemType { get; set; }

        public void ParseXml()
        {
            // Parses the stream bytes as they are, without the decoding that ReadTextData applies.
            ParseXml(Data);
        }

        public void ParseXml(BaseStream data)
        {
            if (data == null)
            {
                // With no stream, nothing is parsed and the fields keep their values.
                return;
            }
            string text = IkGlobal.IkText.GetString(data.GetData());
            ParseXml(text);
        }

        public virtual void ParseXml(string text)
        {
        }

        public virtual string BuildXml(StringBuilder text = null)
        {
            return string.Empty;
        }

        public IkGlobal.IkRtn Save()
        {
            string xmlData = BuildXml(null);
            byte[] data = IkGlobal.IkText.GetBytes(xmlData);
            return Save(data);
        }

        /// <summary>
        /// Always saves as text, whatever ItemType holds.
        /// </summary>
        public override IkGlobal.IkRtn Save(byte[] data)
        {
            string text = IkGlobal.IkText.GetString(data);
            return SaveTextData(text);
        }
    }
}
