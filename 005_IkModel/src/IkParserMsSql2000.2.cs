using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;

using IkGlobal;

namespace IkModel
{
    /// <summary>
    ///  ms sql 2000解析器。
    /// </summary>
    public class IkParserMsSql2000 : IkParserBase
    {
        /// <summary>
        /// Stylesheet for the spans below; DataType and Operator spans have no rule here and keep
        /// the default colour.
        /// </summary>
        public const String LangCss = ".Function {margin:0;padding:0;color:#0000ff;}\r\n" +
                                       ".GlobalVariable {margin:0;padding:0;color:#0000ff;}\r\n" +
                                       ".SystemTable {margin:0;padding:0;color:#0000ff;}\r\n" +
                                       ".StoredProcedure {margin:0;padding:0;color:#0000ff;}\r\n" +
                                       ".Command {margin:0;padding:0;color:#0000ff;}\r\n";

        public const String CommandStart = "<span class=\"Command\">";

        public const String CommandEnd = "</span>";

        public const String SpStart = "<span class=\"StoredProcedure\">";

        public const String SpEnd = "</span>";

        public const String SystemTableStart = "<span class=\"SystemTable\">";

        public const String SystemTableEnd = "</span>";

        public const String GlobalVariableStart = "<span class=\"GlobalVariable\">";

        public const String GlobalVariableEnd = "</span>";

        public const String FunctionStart = "<span class=\"Function\">";

        public const String FunctionEnd = "</span>";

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

        // GlobalVariable.
        public List<String> GlobalVariable { get; set; }

        public Color GlobalVariableColor { get; set; }

        // Function.
        public List<String> Function { get; set; }

        public Color FunctionColor { get; set; }

        public override void ReadLangXml(XmlNode node)
        {
            foreach (XmlNode c in node.ChildNodes)
            {
                // Each child element's name is the category key, so Command, Sp and the rest come
                // from the element names in the XML.
                Colors[c.Name] = ReadColor(c);
                // A repeated element name overwrites the earlier entry for that category.
                Items[c.Name] = ReadToken(c.InnerText);
            }
        }

        public override string BuildLangXml()
        {
            // The 100 KB starting capacity leaves room for large keyword lists without regrowing
            // the buffer.
            StringBuilder sb = new StringBuilder(102400);

            sb.Append("\t<MsSql2000>\r\n");
            sb.AppendFormat("\t\t<Command Color=\"{0}\">\r\n", CommandColor.ToArgb());
            // Formatting a List<String> writes its type name, not its items.
            sb.AppendFormat("\t\t\t{0}\r\n", Command);
            sb.Append("\t\t</Command>\r\n");

            sb.AppendFormat("\t\t<DataType Color=\"{0}\">\r\n", DataTypeColor.ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", DataType);
            sb.Append("\t\t</DataType>\r\n");

            sb.AppendFormat("\t\t<Operator Color=\"{0}\">\r\n", OperatorColor.ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", Operator);
            sb.Append("\t\t</Operator>\r\n");

            sb.AppendFormat("\t\t<Sp Color=\"{0}\">\r\n", SpColor.ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", Sp);
            sb.Append("\t\t</Sp>\r\n");

            // Function and GlobalVariable are not written, so a save and reload drops those
            // categories.
            sb.AppendFormat("\t\t<SystemTable Color=\"{0}\">\r\n", SystemTableColor.ToArgb());
            sb.AppendFormat("\t\t\t{0}\r\n", SystemTable);
            sb.Append("\t\t</SystemTable>\r\n");
            sb.Append("\t</MsSql2000>\r\n");

            return sb.ToString();
        }

        protected override int CopyIndentifier(StringBuilder sb, String text, int i)
        {
            // K20161019001 - MSSql2000解析器。

            int findPos = 0;
            // findPos receives the index just past the identifier, and becomes the caller's next
            // scan position.
            String token = ReadIdentifier(sb, text, i, out findPos);
            IkTokenId tokenId = GetTokenId(token);
            // Categories are checked in GetTokenId order, so a word listed in two lists takes the
            // first matching category.
            if (tokenId == IkTokenId.Command)
            {
                AppendToken(sb, CommandStart, CommandEnd, token);
            }
            else if (tokenId == IkTokenId.DataType)
            {
                AppendToken(sb, DataTypeStart, "</span>", token);
            }
            else if (tokenId == IkTokenId.Sp)
            {
                AppendToken(sb, SpStart, SpEnd, token);
            }
            else if (tokenId == IkTokenId.Operator)
            {
                AppendToken(sb, OperatorStart, "</span>", token);
            }
            else if (tokenId == IkTokenId.SystemTable)
            {
                AppendToken(sb, SystemTableStart, SystemTableEnd, token);
            }
            else if (tokenId == IkTokenId.GlobalVariable)
            {
                AppendToken(sb, GlobalVariableStart, GlobalVariableEnd, token);
            }
            else if (tokenId == IkTokenId.Function)
            {
                AppendToken(sb, FunctionStart, FunctionEnd, token);
            }
            else
            {
                // Unlisted identifiers are copied through without a span.
                sb.Append(token);
            }

            return findPos;
        }



        protected override IkParseResult Parse(IkParseResult result)
        {
            return base.Parse(result, LangCss);
        }

        protected override bool IsFirstCommentChar(String text, int i)
        {
            // Both characters must exist, so a lone final '-' or '/' is never a comment start.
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

        public override List<string> GetTokenType()
        {
            // K20161019003 - [Ms sql 2000] 获取Token分类。
            List<String> lst = new List<string>();
            // Names follow enum order apart from Function and GlobalVariable, so the list is not
            // in enum order.
            lst.Add(IkTokenId.Command.ToString());
            lst.Add(IkTokenId.DataType.ToString());
            lst.Add(IkTokenId.Function.ToString());
            lst.Add(IkTokenId.GlobalVariable.ToString());
            lst.Add(IkTokenId.Operator.ToString());
            lst.Add(IkTokenId.Sp.ToString());
            lst.Add(IkTokenId.SystemTable.ToString());
            return lst;
        }

        // extend id:

        public enum IkTokenId
        {
            // K20161019002 - [Ms sql 2000] Token类型。

            Command = 0,

            DataType = 1,

            Sp = 2,

            Operator = 3,

            SystemTable = 4,

            GlobalVariable = 5,

            Function = 6,

            /// <summary>
            /// Returned by GetTokenId when no list contains the token.
            /// </summary>
            Unkonw = 7

        }

        /// <summary>
        /// Lists are tried in a fixed order, and the first list holding the token decides its
        /// category.
        /// </summary>
        private IkTokenId GetTokenId(String tocken)
        {
            // 获取Token类型。
            if (FindToken(Command, tocken))
            {
                return IkTokenId.Command;
            }

            if (FindToken(DataType, tocken))
            {
                return IkTokenId.DataType;
            }

            if (FindToken(Sp, tocken))
            {
                return IkTokenId.Sp;
            }

            if (FindToken(Operator, tocken))
            {
                return IkTokenId.Operator;
            }

            if (FindToken(SystemTable, tocken))
            {
                return IkTokenId.SystemTable;
            }


            if (FindToken(GlobalVariable, tocken))
            {
                return IkTokenId.GlobalVariable;
            }

            if (FindToken(Function, tocken))
            {
                return IkTokenId.Function;
            }

            return IkTokenId.Unkonw;
        }

    }
}
