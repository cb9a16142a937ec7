using System;
using System.Collections.Generic;

namespace IkModel
{
    public class IkParserId
    {
        // id:

        public enum Ids
        {
            CSharp,
            /// <summary>
            /// Fallback for any name that Name2Id does not recognise.
            /// </summary>
            Unknow
        }

        // id methods:

        public static IkParserBase CreateParser(IkParserId.Ids id)
        {
            if (id == IkParserId.Ids.CSharp)
            {
                return new IkParserCSharp();
            }
            // Only CSharp has a parser; every other id returns null, so callers must check.
            return null;
        }

        public static IkParserId.Ids Name2Id(string name)
        {

            // The match is exact and case-sensitive against the enum name "CSharp".
            if (Ids.CSharp.ToString() == name)
            {
                return Ids.CSharp;
            }
            return Ids.Unknow;
        }

        public static List<String> GetNameList()
        {
            List<String> lst = new List<string>();
            lst.Add(IkParserId.Ids.CSharp.ToString());

            return lst;
        }

        public static string GetLangNodeNameByType(IkParserBase parser)
        {
            string type = parser.GetType().Name;

            // The match is by runtime type name, so a subclass of IkParserCSharp maps to "".
            if (type == "IkParserCSharp")
            {
                return IkParserId.Ids.CSharp.ToString();
            }

            return "";
        }
    }
}
