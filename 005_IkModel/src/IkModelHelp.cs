/*
 * Returns the DirNode XML node of an IkFold or IkUserFile item, and null for any other item or for
 * null.
 */
using System.Xml;

namespace IkModel
{
    public class IkModelHelp
    {
        public static XmlNode GetDirNodeByObj(IkItemBase item)
        {
            if (item is IkFold)
            {
                return ((IkFold)item).DirNode;
            }
            else if (item is IkUserFile)
            {
                return ((IkUserFile)item).DirNode;
            }
            return null;
        }
    }
}
