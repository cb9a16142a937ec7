/*
 * Highlighter for the MsSql2000 parser id, with nine token types. CopyIndentifier classifies each
 * identifier through GetTokenId and wraps it in a span. Comment and line handling come from the
 * base class, with this class's own comment starts. A backslash does not escape a quote in strings
 * here, because the base class turns escapes on only for the C# parser, so a string ends at the
 * next matching quote.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml;
using IkCore.DataFile;

namespace IkModel
{
    /// <summary>
    ///  ms sql 2000解析器。Highlights SQL identifiers using the keyword lists read from the
    /// MsSql2000 XML node, and takes "--" and "/*" as comment starts.
    /// </summary>
    public class IkParserMsSql2000 : IkParserBase
    {
        public const string LangCss =
        @".Functions {margin:0;padding:0;color:#0099cc;}
.Clauses {margin:0;padding:0;color:#0000ff;}
.OpAndVars {margin:0;padding:0;color:#0000ff;}
.GlobalVar {margin:0;padding:0;color:#0099cc;}
.SystemTable {margin:0;padding:0;color:#0000ff;}
.StoredProcedure {margin:0;padding:0;color:#0000ff;}
.Command {margin:0;padding:0;color:#0000ff;}
";
        public const string FunctionsStart= @"<span class=""Functions"">";
        public const string FunctionsEnd = @"</span>";
        /// <summary>
        /// Clauses and OpAndVars words are wrapped in the DataType and Operator classes from
        /// CommonCss.
        /// </summary>
        public const string ClausesStart = @"<span class=""DataType"">";
        public const string ClausesEnd = @"</span>";
        public const string OpAndVarsStart = @"<span class=""Operator"">";
        public const string OpAndVarsEnd = @"</span>";
        public const string GlobalVarStart = @"<span class=""GlobalVar"">";
        public const string GlobalVarEnd = @"</span>";

        public const String CommandStart = "<span class=\"Command\">";

        public const String CommandEnd = "</span>";

        public const String SpStart = "<span class=\"StoredProcedure\">";

        public const String SpEnd = "</span>";

        public const String SystemTableStart = "<span class=\"SystemTable\">";

        public const String SystemTableEnd = "</span>";

        /// <summary>
        /// The .2 half's Function and GlobalVariable categories are the Functions and GlobalVar
        /// here.
        /// </summary>
        public enum IkTokenId
        {
            Functions,
            Clauses,
            OpAndVars,
            GlobalVar,
            // K20161019002 - [Ms sql 2000] Token类型。
            Command,
            DataType,
            Sp,
            Operator,
            SystemTable,
            Unkonw,
        }


        public List<string> Functions { get; set; }
        public Color FunctionsColor { get; set; }
        public List<string> Clauses { get; set; }
        public Color ClausesColor { get; set; }
        public List<string> OpAndVars { get; set; }
        public Color OperanAndVarColor { get; set; }
        public List<string> GlobalVar { get; set; }
        public Color GlobalVarColor { get; set; }

        // Command.
        public List<String> Command { get; set; }

        public Color CommandColor { get; set; }

        // DataType.
        public List<String> DataType { get; set; }

        public Color DataTypeColor { get; set; }

        // Sp.
        public List<String> Sp { get; set; }

        public Color SpColor { get; set; }

        // Operator.
        public List<String> Operator { get; set; }

        public Color OperatorColor { get; set; }

        // SystemTable.
        public List<String> SystemTable { get; set; }

        public Color SystemTableColor { get; set; }




        /// <summary>
        /// Each child element name becomes a key. All nine names that GetTokenType lists should be
        /// present, because GetTokenId throws when its scan reaches a missing one.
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
        /// Writes the nine types in a fixed order where Operator comes before Sp, unlike
        /// GetTokenType; every key must be present.
        /// </summary>
        public override string BuildLangXml()
        {
            StringBuilder sb = new StringBuilder(20480);
            sb.Append("\t<MsSql2000>\r\n");

            // The tokens and colours are those of Items and Colors, which ReadLangXml fills.
            sb.AppendFormat("\t\t<Functions Color=\"{0}\">\r\n", Colors["Functions"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["Functions"])));
            sb.Append("\t\t</Functions>\r\n");

            sb.AppendFormat("\t\t<Clauses Color=\"{0}\">\r\n", Colors["Clauses"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["Clauses"])));
            sb.Append("\t\t</Clauses>\r\n");

            sb.AppendFormat("\t\t<OpAndVars Color=\"{0}\">\r\n", Colors["OpAndVars"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["OpAndVars"])));
            sb.Append("\t\t</OpAndVars>\r\n");

            sb.AppendFormat("\t\t<GlobalVar Color=\"{0}\">\r\n", Colors["GlobalVar"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["GlobalVar"])));
            sb.Append("\t\t</GlobalVar>\r\n");

            sb.AppendFormat("\t\t<Command Color=\"{0}\">\r\n", Colors["Command"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["Command"])));
            sb.Append("\t\t</Command>\r\n");

            sb.AppendFormat("\t\t<DataType Color=\"{0}\">\r\n", Colors["DataType"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["DataType"])));
            sb.Append("\t\t</DataType>\r\n");

            sb.AppendFormat("\t\t<Operator Color=\"{0}\">\r\n", Colors["Operator"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["Operator"])));
            sb.Append("\t\t</Operator>\r\n");

            sb.AppendFormat("\t\t<Sp Color=\"{0}\">\r\n", Colors["Sp"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["Sp"])));
            sb.Append("\t\t</Sp>\r\n");

            sb.AppendFormat("\t\t<SystemTable Color=\"{0}\">\r\n", Colors["SystemTable"].ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", IkGlobal.IkText.FormatValueByXMLKeyWord(string.Join(" ", Items["SystemTable"])));
            sb.Append("\t\t</SystemTable>\r\n");


            sb.Append("\t</MsSql2000>\r\n");
            return sb.ToString();
        }
        protected override int CopyIndentifier(StringBuilder sb, string text, int i)
        {
            // K20161019001 - MSSql2000解析器。
            int next = 0;
            string text2 = ReadIdentifier(sb, text, i, out next);

            IkTokenId id = GetTokenId(text2);
            switch (id)
            {
                case IkTokenId.Functions:
                    AppendToken(sb, FunctionsStart, FunctionsEnd, text2);
                    break;
                case IkTokenId.Clauses:
                    AppendToken(sb, ClausesStart, ClausesEnd, text2);
                    break;
                case IkTokenId.OpAndVars:
                    AppendToken(sb, OpAndVarsStart, OpAndVarsEnd, text2);
                    break;
                case IkTokenId.GlobalVar:
                    AppendToken(sb, GlobalVarStart, GlobalVarEnd, text2);
                    break;
                case IkTokenId.Command:
                    AppendToken(sb, CommandStart, CommandEnd, text2);
                    break;
                case IkTokenId.DataType:
                    AppendToken(sb, DataTypeStart, DataTypeEnd, text2);
                    break;
                case IkTokenId.Sp:
                    AppendToken(sb, SpStart, SpEnd, text2);
                    break;
                case IkTokenId.Operator:
                    AppendToken(sb, OperatorStart, OperatorEnd, text2);
                    break;
                case IkTokenId.SystemTable:
                    AppendToken(sb, SystemTableStart, SystemTableEnd, text2);
                    break;
                default:
                    sb.Append(text2);
                    break;
            }
            return next;
        }
        /// <summary>
        /// Passes this parser's LangCss, which ConstructHtml appends after CommonCss.
        /// </summary>
        protected override IkParseResult Parse(IkParseResult result)
        {
            return Parse(result, LangCss);
        }

        /// <summary>
        /// Unlike the base class, "//" is plain text here; both comment starts still need a
        /// following character.
        /// </summary>
        protected override bool IsFirstCommentChar(String text, int i)
        {
            if (i + 1 >= text.Length)
            {
                return false;
            }

            Char firstChar = text[i];
            Char secondChar = text[i + 1];

            // 单行注释。--
            if (firstChar == '-' && secondChar == '-')
            {
                return true;
            }

            // 块注释。/*
            if (firstChar == '/' && secondChar == '*')
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This order is also GetTokenId's lookup order, so moving an entry changes which span a
        /// word found in several lists receives.
        /// </summary>
        public override List<string> GetTokenType()
        {
            // K20161019003 - [Ms sql 2000] 获取Token分类。
            List<string> tokenTypes = new List<string>();
            tokenTypes.Add(IkTokenId.Functions.ToString());
            tokenTypes.Add(IkTokenId.Clauses.ToString());
            tokenTypes.Add(IkTokenId.OpAndVars.ToString());
            tokenTypes.Add(IkTokenId.GlobalVar.ToString());
            tokenTypes.Add(IkTokenId.Command.ToString());
            tokenTypes.Add(IkTokenId.DataType.ToString());
            tokenTypes.Add(IkTokenId.Sp.ToString());
            tokenTypes.Add(IkTokenId.Operator.ToString());
            tokenTypes.Add(IkTokenId.SystemTable.ToString());
            return tokenTypes;
        }


        /// <summary>
        /// Token types are tried in GetTokenType order, and the first list that contains the
        /// token wins. The lists are the Items that ReadLangXml fills.
        /// </summary>
        private IkTokenId GetTokenId(string tocken)
        {
            // GetTokenType builds a new list on each call, so every identifier lookup creates one.
            List<string> tokenTypes = GetTokenType();
            for (int i = 0; i < tokenTypes.Count; ++i)
            {
                if (FindToken(Items[tokenTypes[i]], tocken))
                {
                    // Each name came from IkTokenId.ToString(), so Enum.Parse maps it back to the
                    // same member.
                    return (IkTokenId)Enum.Parse(typeof(IkTokenId), tokenTypes[i]);
                }
            }
            return IkTokenId.Unkonw;
        }
    }
}
