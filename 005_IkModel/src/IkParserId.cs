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
            Unknow,

            /// <summary>
            /// IkParser reads its tokens, but ParseCode and the lists here do not offer it.
            /// </summary>
            IkParserMsSql2000,

            // Other names callers give declared members; ToString may return either name, so the
            // methods below use nameof.
            IkParserCSharp = CSharp,

            None = Unknow,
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
            if (nameof(Ids.CSharp) == name)
            {
                return Ids.CSharp;
            }
            return Ids.Unknow;
        }

        public static List<String> GetNameList()
        {
            List<String> lst = new List<string>();
            lst.Add(nameof(IkParserId.Ids.CSharp));

            return lst;
        }

        public static string GetLangNodeNameByType(IkParserBase parser)
        {
            string type = parser.GetType().Name;

            // The match is by runtime type name, so a subclass of IkParserCSharp maps to "".
            if (type == "IkParserCSharp")
            {
                return nameof(IkParserId.Ids.CSharp);
            }

            return "";
        }
    }
}
