using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml;
using IkCore.DataFile;

namespace IkModel
{
    /// <summary>
    /// Highlights SQL identifiers using four keyword lists read from the MsSql2000 XML node.
    /// </summary>
    public class IkParserMsSql2000 : IkParserBase
    {
        /// <summary>
        /// Clauses tokens use the DataType span and OpAndVars tokens use the Operator span, so the
        /// Clauses and OpAndVars classes here are not what colours them.
        /// </summary>
        public const string LangCss =
        @".Functions {margin:0;padding:0;color:#0099cc;}
.Clauses {margin:0;padding:0;color:#0000ff;}
.OpAndVars {margin:0;padding:0;color:#0000ff;}
.GlobalVar {margin:0;padding:0;color:#0099cc;}
";
        public const string FunctionsStart= @"<span class=""Functions"">";
        public const string FunctionsEnd = @"</span>";
        public const string ClausesStart = @"<span class=""DataType"">";
        public const string ClausesEnd = @"</span>";
        public const string OpAndVarsStart = @"<span class=""Operator"">";
        public const string OpAndVarsEnd = @"</span>";
        public const string GlobalVarStart = @"<span class=""GlobalVar"">";
        public const string GlobalVarEnd = @"</span>";

        public enum IkTokenId
        {
            Functions,
            Clauses,
            OpAndVars,
            GlobalVar,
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




        /// <summary>
        /// Replaces Colors and Items with whatever child elements the node contains, keyed by
        /// element name. Elements that are missing leave their token type unset.
        /// </summary>
        public override void ReadLangXml(XmlNode node)
        {
            Colors = new Dictionary<string, Color>();
            Items = new Dictionary<string, List<string>>();

            // Each child element must carry a Color attribute, or ReadColor throws.
            foreach (XmlNode subNode in node.ChildNodes)
            {
                Colors[subNode.Name] = ReadColor(subNode);
                Items[subNode.Name] = ReadToken(subNode.InnerText);
            }
        }
        public override string BuildLangXml()
        {
            StringBuilder sb = new StringBuilder(20480);
            sb.Append("\t<MsSql2000>\r\n");

            sb.AppendFormat("\t\t<Functions Color=\"{0}\">\r\n", FunctionsColor.ToArgb());
            // Formatting a List with {0} writes the list's type name, not its tokens. BuildXml in
            // the base class writes the actual tokens.
            sb.AppendFormat("\t\t\t{0}\r\n", Functions);
            sb.Append("\t\t</Functions>\r\n");

            sb.AppendFormat("\t\t<Clauses Color=\"{0}\">\r\n", ClausesColor.ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", Clauses);
            sb.Append("\t\t</Clauses>\r\n");

            sb.AppendFormat("\t\t<OpAndVars Color=\"{0}\">\r\n", OperanAndVarColor.ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", OpAndVars);
            sb.Append("\t\t</OpAndVars>\r\n");

            sb.AppendFormat("\t\t<GlobalVar Color=\"{0}\">\r\n", GlobalVarColor.ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", GlobalVar);
            sb.Append("\t\t</GlobalVar>\r\n");


            sb.Append("\t</MsSql2000>\r\n");
            return sb.ToString();
        }
        protected override int CopyIndentifier(StringBuilder sb, string text, int i)
        {
            int next = 0;
            string text2 = ReadIdentifier(sb, text, i, out next);

            // An identifier may start with '@', so names such as @@ERROR can be matched against
            // the GlobalVar list.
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
        public override List<string> GetTokenType()
        {
            List<string> tokenTypes = new List<string>();
            tokenTypes.Add(IkTokenId.Functions.ToString());
            tokenTypes.Add(IkTokenId.Clauses.ToString());
            tokenTypes.Add(IkTokenId.OpAndVars.ToString());
            tokenTypes.Add(IkTokenId.GlobalVar.ToString());
            return tokenTypes;
        }


        /// <summary>
        /// Lists are checked in order, and the first list that contains the token wins. Functions,
        /// Clauses, OpAndVars and GlobalVar are read from the properties above, not from Items.
        /// </summary>
        private IkTokenId GetTokenId(string tocken)
        {
            if (FindToken(Functions, tocken))
            {
                return IkTokenId.Functions;
            }
            if (FindToken(Clauses, tocken))
            {
                return IkTokenId.Clauses;
            }
            if (FindToken(OpAndVars, tocken))
            {
                return IkTokenId.OpAndVars;
            }
            if (FindToken(GlobalVar, tocken))
            {
                return IkTokenId.GlobalVar;
            }
            return IkTokenId.Unkonw;
        }
    }
}
