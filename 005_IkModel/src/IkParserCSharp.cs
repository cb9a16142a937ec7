/*
 * Highlights C# code with four token types: DataType, Keyword, Operator and Preprocessor. Each
 * type has a word list and a colour, which ReadLangXml loads from the CSharp node of the token
 * file. During Parse, CopyIndentifier looks each identifier up in those lists and wraps it in the
 * matching span class. Strings, comments, spaces and line breaks go through the base class, which
 * treats a backslash as an escape in strings only for this parser.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Drawing;

namespace IkModel
{
    public class IkParserCSharp : IkParserBase
    {
        public enum IkTokenId
        {
            Keyword,
            DataType,
            Preprocessor,
            Operator,
            Unkonw,
        }

        /// <summary>
        /// Adds the Preprocessor rule; the other span classes used here are defined in CommonCss.
        /// </summary>
        public const string LangCss =
@".Preprocessor {margin:0;padding:0;color:#0000ff;}
";
        public const string PreprocessorStart = @"<span class=""Preprocessor"">";
        public const string PreprocessorEnd = @"</span>";

        public List<string> Keyword { get; set; }
        public Color KeywordColor { get; set; }
        public List<string> DataType { get; set; }
        public Color DataTypeColor { get; set; }
        public List<string> Preprocessor { get; set; }
        public Color PreprocessorColor { get; set; }
        public List<string> Operator { get; set; }
        public Color OperatorColor { get; set; }

        /// <summary>
        /// Replaces both dictionaries, so only the child elements in the node remain. Each element
        /// name becomes a token type key, and a repeated name keeps its last entry. If one of the
        /// four types is missing, GetTokenId and BuildLangXml throw.
        /// </summary>
        public override void ReadLangXml(XmlNode node)
        {
            Colors = new Dictionary<string, Color>();
            Items = new Dictionary<string, List<string>>();

            foreach (XmlNode subNode in node.ChildNodes)
            {
                Colors[subNode.Name] = ReadColor(subNode);
                Items[subNode.Name] = ReadToken(subNode.InnerText);
            }
        }

        /// <summary>
        /// The element order here is fixed and differs from GetTokenType; each of the four keys
        /// must be present in Colors and Items.
        /// </summary>
        public override string BuildLangXml()
        {
            StringBuilder sb = new StringBuilder(20480);
            sb.Append("\t<CSharp>\r\n");
            // The tokens and colours are those of Items and Colors, which ReadLangXml fills.
            sb.AppendFormat("\t\t<Keyword Color=\"{0}\">\r\n", Colors["Keyword"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["Keyword"])));
            sb.Append("\t\t</Keyword>\r\n");
            sb.AppendFormat("\t\t<DataType Color=\"{0}\">\r\n", Colors["DataType"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["DataType"])));
            sb.Append("\t\t</DataType>\r\n");
            sb.AppendFormat("\t\t<Preprocessor Color=\"{0}\">\r\n", Colors["Preprocessor"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["Preprocessor"])));
            sb.Append("\t\t</Preprocessor>\r\n");
            sb.AppendFormat("\t\t<Operator Color=\"{0}\">\r\n", Colors["Operator"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["Operator"])));
            sb.Append("\t\t</Operator>\r\n");
            sb.Append("\t</CSharp>\r\n");

            return sb.ToString();
        }

        protected override int CopyIndentifier(StringBuilder sb, string text, int i)
        {
            int next = 0;
            string text2 = ReadIdentifier(sb, text, i, out next);

            IkTokenId id = GetTokenId(text2);
            switch (id)
            {
                case IkTokenId.DataType:
                    AppendToken(sb, DataTypeStart, DataTypeEnd, text2);
                    break;
                case IkTokenId.Keyword:
                    AppendToken(sb, KeywordStart, KeywordEnd, text2);
                    break;
                case IkTokenId.Operator:
                    AppendToken(sb, OperatorStart, OperatorEnd, text2);
                    break;
                case IkTokenId.Preprocessor:
                    AppendToken(sb, PreprocessorStart, PreprocessorEnd, text2);
                    break;
                default:
                    sb.Append(text2);
                    break;
            }
            return next;
        }

        protected override IkParseResult Parse(IkParseResult result)
        {
            return Parse(result, LangCss);
        }

        /// <summary>
        /// The names come from IkTokenId.ToString(), so they must match the element names in the
        /// token file for the keys that ReadLangXml stores to be found.
        /// </summary>
        public override List<string> GetTokenType()
        {
            List<string> tokenTypes = new List<string>();
            tokenTypes.Add(IkTokenId.DataType.ToString());
            tokenTypes.Add(IkTokenId.Keyword.ToString());
            tokenTypes.Add(IkTokenId.Operator.ToString());
            tokenTypes.Add(IkTokenId.Preprocessor.ToString());
            return tokenTypes;
        }

        /// <summary>
        /// DataType is checked first, so a word found in several lists is shown as a data type.
        /// The lists are the Items that ReadLangXml fills, keyed by token type.
        /// </summary>
        private IkTokenId GetTokenId(string tocken)
        {
            if (FindToken(Items[IkTokenId.DataType.ToString()], tocken))
            {
                return IkTokenId.DataType;
            }
            if (FindToken(Items[IkTokenId.Keyword.ToString()], tocken))
            {
                return IkTokenId.Keyword;
            }
            if (FindToken(Items[IkTokenId.Operator.ToString()], tocken))
            {
                return IkTokenId.Operator;
            }
            if (FindToken(Items[IkTokenId.Preprocessor.ToString()], tocken))
            {
                return IkTokenId.Preprocessor;
            }
            return IkTokenId.Unkonw;
        }
    }
}
