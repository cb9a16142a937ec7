using System.Xml;

namespace IkGlobal
{
    public static class IkSys
    {
        /// <summary>
        /// One document the option parsers load their XML into in turn.
        /// </summary>
        public static XmlDocument XmlDoc { get; } = new XmlDocument();
    }
}
