/*
 * Base of the language highlighters, which turn source text into an HTML page. Each token type
 * named by GetTokenType has a colour in Colors and a word list in Items. ReadLangXml fills these
 * from XML, and BuildXml, Clone and SetValueByObj copy them out. Parse walks the code once and
 * hands each position to a Copy method chosen by its first character; every Copy method returns
 * the index where the next step starts. ConstructHtml then wraps the fragment in a table with a
 * line number column, whose count comes from the Return markers written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IkCore.DataFile;
using System.Drawing;
using System.Xml;
using System.Linq;

namespace IkModel
{
    public abstract class IkParserBase
    {
        public const string XmlTitle = @"<?xml version=""1.0"" encoding=""utf-8""?>";
        public const string HtmlHead = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">" + "\r\n";
        /// <summary>
        /// Style rules for the span classes below and for the table cells that ConstructHtml
        /// writes; each parser's LangCss is appended after these rules.
        /// </summary>
        public const string CommonCss =
@".Operator {margin:0;padding:0;color:#0000ff;}
.DataType {margin:0;padding:0;color:#0000ff;}
.Comment {margin:0;padding:0;color:#008000;}
.String {margin:0;padding:0;color:#FF0000;}
.Keyword {margin:0;padding:0;color:#0000ff;}
.LineNumber {font-family:consolas;font-size:12px;color:#888888;}
.Code {font-family:consolas;font-size:12px;}
.LineNumberSuffix {width:5px;}
.CodeSplitter {width:3px;background:#6ce26c;}
.CodePreffix {width:10px;}
";
        public const string Font = ":consolas";

        public const string OperatorStart = @"<span class=""Operator"">";
        public const string OperatorEnd = @"</span>";
        public const string DataTypeStart = @"<span class=""DataType"">";
        public const string DataTypeEnd = @"</span>";
        public const string CommentStart = @"<span class=""Comment"">";
        public const string CommentEnd = @"</span>";
        public const string StringStart = @"<span class=""String"">";
        public const string StringEnd = @"</span>";
        public const string KeywordStart = @"<span class=""Keyword"">";
        public const string KeywordEnd = @"</span>";

        /// <summary>
        /// Each space becomes &amp;nbsp;, so runs of spaces keep their width in HTML.
        /// </summary>
        public const string Space = "&nbsp;";
        /// <summary>
        /// Code text is HTML-encoded before output, so this marker only comes from CopyReturn. That
        /// is what lets Parse count lines by searching for it.
        /// </summary>
        public const string Return = "</br>";

        public bool CapitalSensitive { get; set; }

        public const string BarColor = "#6ce26c";

        public BaseStream Data { get; set; }
        public Dictionary<string, Color> Colors { get; set; }
        public Dictionary<string, List<string>> Items { get; set; }

        /// <summary>
        /// Seeds a black colour and an empty list for every token type of the subclass.
        /// GetTokenType runs from this constructor, so it cannot depend on subclass fields.
        /// </summary>
        public IkParserBase()
        {
            CapitalSensitive = true;
            Colors = new Dictionary<string, Color>();
            Items = new Dictionary<string, List<string>>();
            var tokenTypes = GetTokenType();
            for (int i = 0; i < tokenTypes.Count; ++i)
            {
                Colors.Add(tokenTypes[i], Color.Black);
                Items.Add(tokenTypes[i], new List<string>());
            }
        }
        /// <summary>
        /// Trims line breaks, spaces and tabs at both ends, then splits on single spaces. Example:
        /// "\r\n  int long\r\n" gives ["int", "long"], while "int  long" gives ["int", "", "long"].
        /// </summary>
        protected List<string> ReadToken(string text)
        {
            var array = text.Trim('\r', '\n', ' ', '\t').Split(' ');
            return array.ToList();
        }
        /// <summary>
        /// The Color attribute holds a signed ARGB integer in the form Color.ToArgb writes; opaque
        /// black is -16777216. A missing attribute throws.
        /// </summary>
        protected Color ReadColor(XmlNode node)
        {
            int argbInt = Convert.ToInt32(node.Attributes["Color"].Value);
            return Color.FromArgb(argbInt);
        }

        /// <summary>
        /// Writes one element per token type, in GetTokenType order. Each element has its colour as
        /// ARGB and its tokens space-separated after IkText.FormatValueByXMLKeyWord. Every listed
        /// type needs entries in Colors and Items.
        /// </summary>
        public string BuildXml()
        {
            StringBuilder sb = new StringBuilder(5120);
            sb.Append(XmlTitle + "\r\n");
            sb.Append("<" + IkParserId.GetLangNodeNameByType(this) + ">\r\n");

            List<string> tokenTypes = GetTokenType();
            for (int i = 0; i < tokenTypes.Count; ++i)
            {
                var tokenType = tokenTypes[i];
                Color color = Colors[tokenType];
                List<string> tokens = Items[tokenType];

                sb.Append("\t<" + tokenType + " Color='" + color.ToArgb() + "'>\r\n");
                sb.Append("\t\t");
                if (tokens.Count > 0)
                {
                    sb.Append(IkGlobal.IkText.FormatValueByXMLKeyWord(tokens[0]));
                }
                for (int j = 1; j < tokens.Count; ++j)
                {
                    sb.Append(" " + IkGlobal.IkText.FormatValueByXMLKeyWord(tokens[j]));
                }
                sb.Append("\r\n");
                sb.Append("\t</" + tokenType + ">\r\n");
            }
            sb.Append("</" + IkParserId.GetLangNodeNameByType(this) + ">\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// Wraps the code in a new IkParseResult and lets the subclass call Parse(result, langCss)
        /// with its own style rules.
        /// </summary>
        public IkParseResult Parse(string code)
        {
            IkParseResult parseRtn = new IkParseResult();
            parseRtn.OriginCode = code;
            return Parse(parseRtn);
        }

        protected IkParseResult Parse(IkParseResult result, string langCss)
        {
            // Null or empty code returns the result as it came in, with ParsedCode and LineCounter
            // not set.
            if (result == null || string.IsNullOrEmpty(result.OriginCode))
            {
                return result;
            }

            // Each line break becomes a single '\n', so a break is one character for the scan; a
            // lone '\r' stays and is copied as ordinary text.
            string textSource = result.OriginCode.Replace(Environment.NewLine,"\n");
            textSource = textSource.Replace("\r\n", "\n");
            StringBuilder sb = new StringBuilder((int)(textSource.Length * 1.3));
            int textLength = textSource.Length;
            int i = 0;
            char ch;

            // The checks run in this order and the first match wins, so a character that starts an
            // identifier is never tested as a string or comment start. Each Copy method must
            // return an index greater than i, or the loop would not move on.
            while (i < textLength)
            {
                ch = textSource[i];
                if (IsSpace(ch)) { i = CopySpace(sb, textSource, i); }
                else if (ch == '\n') { i = CopyReturn(sb, textSource, i); }
                else if (IsFirstIdentifierChar(ch)) { i = CopyIndentifier(sb, textSource, i); }
                else if (IsFirstStringChar(ch)) { i = CopyString(sb, textSource, i); }
                else if (IsFirstCommentChar(textSource, i)) { i = CopyComment(sb, textSource, i); }
                else { i = CopyCommonText(sb, textSource, i); }
            }

            result.ParsedCode = sb.ToString();
            result.LineCounter = 0;
            // The line count is the number of Return markers plus one, and pos += 1 starts each
            // search just past the last hit. For "a</br>b", the first search finds 1 and the
            // second finds nothing, giving 2; text with no marker gives 1. A line break copied raw
            // inside a string literal adds nothing.
            int pos = -1;
            do
            {
                pos = result.ParsedCode.IndexOf(Return, pos += 1);
                result.LineCounter += 1;
            } while (pos >= 0);

            result.ParsedCode = ConstructHtml(result, langCss);
            return result;
        }

        /// <summary>
        /// Only ASCII letters, '@' and '_' can start an identifier, while later characters may be
        /// any Unicode letter or digit. A leading digit or non-ASCII letter is copied as common
        /// text.
        /// </summary>
        protected virtual bool IsFirstIdentifierChar(char ch)
        {
            return IsAlphabet(ch) || (ch == '@') || (ch == '_');
        }
        protected virtual bool IsIdentifierChar(char ch)
        {
            return char.IsLetterOrDigit(ch) || (ch == '_');
        }
        protected virtual bool IsFirstStringChar(char ch)
        {
            return (ch == '\'' || ch == '\"');
        }
        /// <summary>
        /// Needs two characters, so a '/' at the last index is plain text.
        /// </summary>
        protected virtual bool IsFirstCommentChar(string text, int i)
        {
            if ((i + 1) >= text.Length) { return false; }
            char cha = text[i];
            char chb = text[i + 1];
            if (cha == '/' && chb == '/') { return true; }
            else if (cha == '/' && chb == '*') { return true; }
            return false;
        }

        protected virtual int CopyComment(StringBuilder sb, string text, int i)
        {
            int end = GetLastIndexOfComment(text, i);
            sb.Append(CommentStart);
            // Comment text is copied one character at a time; a line break inside a comment is
            // written as a Return, so it counts as a line.
            for (int j = i; j < end; )
            {
                char ch = text[j];
                j = IsReturn(ch) ? CopyReturn(sb, text, j, end) : CopyCommonText(sb, text, j);
            }
            sb.Append(CommentEnd);
            return end;
        }

        protected virtual int GetLastIndexOfComment(string text, int i)
        {
            string endText = "\n";
            char cha = text[i];
            char chb = text[i + 1];
            if (cha == '/' && chb == '*') { endText = "*/"; }
            else if (cha == '/' && chb == '/') { endText = "\n"; }
            int end = text.IndexOf(endText, i + 2);
            // The "\n" that ends a line comment stays out of the comment span, so CopyReturn
            // counts it as a line like any other.
            end = end < 0 ? text.Length : end + (endText == "\n" ? 0 : endText.Length);
            return end;
        }

        /// <summary>
        /// Exact, case-sensitive match (ignoreCase is false), found by a linear scan of the list.
        /// </summary>
        protected bool FindToken(List<string> tockens, string tocken)
        {
            for (int i = 0; i < tockens.Count; ++i)
            {
                if (string.Compare(tockens[i], tocken, false) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        protected void AppendToken(StringBuilder sb, string preffix, string suffix, string token)
        {
            sb.Append(preffix);
            sb.Append(token);
            sb.Append(suffix);
        }
        protected bool IsAlphabet(char ch)
        {
            return ((ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z'));
        }
        protected bool IsSpace(char ch)
        {
            // 12288 is the full-width ideographic space; it is rendered as &nbsp; just like an
            // ASCII space.
            return ch == ' ' || ch == (char)12288;
        }
        protected bool IsReturn(char ch)
        {
            return ch == '\n';
        }

        /// <summary>
        /// The string, quotes included, is HTML-encoded inside one String span; the returned index
        /// is just past the closing quote.
        /// </summary>
        protected int CopyString(StringBuilder sb, string text, int i)
        {
            int next = i;
            string str = ReadString(sb, text, i, out next);

            sb.Append(StringStart);
            sb.Append(System.Net.WebUtility.HtmlEncode(str));
            sb.Append(StringEnd);

            return next;
        }

        protected int CopyCommonText(StringBuilder sb, string text, int i)
        {
            // Written as HTML text, so "<" or "&" in the code cannot be read as markup.
            sb.Append(System.Net.WebUtility.HtmlEncode(text[i].ToString()));
            ++i;
            return i;
        }

        /// <summary>
        /// Each space or ideographic space becomes one &amp;nbsp;. The loop stops at the first
        /// other character and returns its index; a tab is not handled here and falls through to
        /// CopyCommonText.
        /// </summary>
        protected int CopySpace(StringBuilder sb, string text, int i)
        {
            for (; i < text.Length; ++i)
            {
                char ch = text[i];
                if (ch != ' ' && ch != (char)12288) break;
                sb.Append(Space);
            }
            return i;
        }
        /// <summary>
        /// Writes one Return per '\n' in a run and stops at the first other character or at count.
        /// Count is the exclusive bound that CopyComment passes, so a run cannot cross the comment
        /// end; -1 means the whole text.
        /// </summary>
        protected int CopyReturn(StringBuilder sb, string text, int i, int count = -1)
        {
            count = count == -1 ? text.Length : count;
            for (int j = i; j < count; ++j)
            {
                char ch = text[j];
                if (ch != '\n') break;
                sb.Append(Return);
                ++i;
            }
            return i;
        }
        /// <summary>
        /// The first character is taken without a check, because the caller already tested it with
        /// IsFirstIdentifierChar. next is the index after the last identifier character.
        /// </summary>
        protected string ReadIdentifier(StringBuilder sb, string text, int i, out int next)
        {
            StringBuilder sbRtn = new StringBuilder(128);
            sbRtn.Append(text[i]);
            ++i;

            for (; i < text.Length; ++i)
            {
                char ch = text[i];
                if (!IsIdentifierChar(ch)) break;
                sbRtn.Append(ch);
            }
            next = i;
            return sbRtn.ToString();
        }
        protected string ReadString(StringBuilder sb, string text, int i, out int next)
        {
            // The string ends at the next matching quote character. In C#, a backslash outside a
            // verbatim string takes the next character in, so an escaped quote does not end it.
            // An unterminated string runs to the end of the text.
            bool escapes = this is IkParserCSharp && (i == 0 || text[i - 1] != '@');
            char quote = text[i];
            StringBuilder sbRtn = new StringBuilder(128);
            sbRtn.Append(text[i]);
            ++i;
            for (; i < text.Length; ++i)
            {
                char ch = text[i];
                sbRtn.Append(ch);
                if (quote == ch) break;
                // Example: for the six characters "a\"b" in C#, the backslash pulls in the middle
                // quote, so all six form one string.
                if (escapes && ch == '\\' && i + 1 < text.Length) sbRtn.Append(text[++i]);
            }
            // next is one past the closing quote. For an unterminated string it is text.Length +
            // 1, which still ends the Parse loop.
            next = i + 1;
            return sbRtn.ToString();
        }
        /// <summary>
        /// The number column holds 1 to LineCounter, zero-padded to the width of LineCounter. For
        /// example, 120 lines give the format {0:000}, so 001 to 120, joined by Return so that each
        /// number sits beside its code line.
        /// </summary>
        protected string ConstructHtml(IkParseResult result, string langCss)
        {
            StringBuilder sb = new StringBuilder((int)(result.ParsedCode.Length * 1.3));

            StringBuilder sbLine = new StringBuilder(6 * 100);
            int lineNumberLength = (int)result.LineCounter.ToString().Length;
            string preffix = "";
            for (int i = 0; i < (lineNumberLength - 1); ++i)
            {
                preffix += "0";
            }

            sbLine = new StringBuilder((int)((preffix.Length + 6) * result.LineCounter));
            string lineNumberHtml = string.Format("{0:" + preffix + "0}", 1);
            sbLine.Append(lineNumberHtml);
            for (int i = 1; i < result.LineCounter; ++i)
            {
                lineNumberHtml = string.Format("{0:" + preffix + "0}", i + 1);
                sbLine.Append(Return + lineNumberHtml);
            }



            // The page is a five-column table: numbers, a gap, the coloured splitter bar, another
            // gap and the code. CommonCss comes first and langCss is appended after it.
            sb.Append(HtmlHead);
            sb.Append("<style type=\"text/css\">\r\n");
            sb.Append(CommonCss);
            sb.Append(langCss);
            sb.Append("</style>\r\n");
            sb.Append("<BODY>\r\n" + "  <table cellspacing=\"0\" cellpadding=\"0\">\r\n" + "\t<tr>\r\n" + "\t<td colspan=\"5\" style=\"font-family:consolas;font-size:12px;color:#000000;background:#f5f5f5;\">C# Code</td>\r\n" + "\t</tr>\r\n");
            sb.Append("\t<tr>\r\n" + "\t  <td class=\"LineNumber\">" + sbLine + "</td>\r\n" + "\t  <td class=\"LineNumberSuffix\"></td>\r\n" + "\t  <td class=\"CodeSplitter\"></td>\r\n" + "\t  <td class=\"CodePreffix\"></td>\r\n" + "\t  <td class=\"Code\">\r\n" + result.ParsedCode + "\t  </td>\r\n" + "\t</tr>\r\n");
            sb.Append("  </table>\r\n" + " </BODY>");

            return sb.ToString();
        }        //------------------------子类重写相关的虚方法----------------------------
        /// <summary>
        /// IkParserCSharp and IkParserMsSql2000 implement this by passing their LangCss to
        /// Parse(result, langCss).
        /// </summary>
        protected abstract IkParseResult Parse(IkParseResult result);




        /// <summary>
        /// Reads the identifier at i, writes it to sb with any highlight span, and returns the
        /// index after it.
        /// </summary>
        protected abstract int CopyIndentifier(StringBuilder sb, string text, int i);
        public abstract void ReadLangXml(XmlNode node);
        public abstract string BuildLangXml();
        /// <summary>
        /// Names of the token types. Every lookup in Colors and Items made from this list needs a
        /// matching key, and the list order is BuildXml's output order.
        /// </summary>
        public abstract List<string> GetTokenType();

        //------------------------外部操作属性方法----------------------------
        public void Init(string text)
        {
            // ChildNodes[1] is the second top-level node. That is the root element when the text
            // begins with an XML declaration, as BuildXml writes it; text without one does not
            // have its root at that index.
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(text);
            ReadLangXml(xDoc.ChildNodes[1]);
        }
        public List<string> GetItemsByTokenType(string type)
        {
            return Items[type];
        }

        /// <summary>
        /// Activator.CreateInstance needs a parameterless constructor, which seeds every token
        /// type. Words are copied into the new object's own lists, so later changes to one parser's
        /// lists do not reach the other.
        /// </summary>
        public IkParserBase Clone()
        {
            IkParserBase newObj = Activator.CreateInstance(GetType()) as IkParserBase;
            List<string> tokenTypes = GetTokenType();
            for (int i = 0; i < tokenTypes.Count; ++i)
            {
                var tokenType = tokenTypes[i];
                var tokens = Items[tokenType];
                newObj.Items[tokenType].AddRange(tokens);
                newObj.Colors[tokenType] = Colors[tokenType];
            }

            return newObj;
        }

        /// <summary>
        /// Adds modelObj's words to the current lists rather than replacing them, so on a parser
        /// that already has words, both sets remain; colours are overwritten.
        /// </summary>
        public void SetValueByObj(IkParserBase modelObj)
        {
            List<string> tokenTypes = modelObj.GetTokenType();
            for (int i = 0; i < tokenTypes.Count; ++i)
            {
                var tokenType = tokenTypes[i];
                var tokens = modelObj.Items[tokenType];

                Items[tokenType].AddRange(tokens);
                Colors[tokenType] = modelObj.Colors[tokenType];
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a name with no entry, while the setter below adds a new
        /// entry instead.
        /// </summary>
        public Color GetTokenTypeColorByName(string name)
        {
            return Colors[name];
        }

        public void SetTokenTypeColorByName(string name, Color color)
        {
            Colors[name] = color;
        }

        /// <summary>
        /// Writes BuildXml's output into Data as bytes; Data must be set first.
        /// </summary>
        public IkGlobal.IkRtn Save()
        {
            string xmlData = BuildXml();
            byte[] data = IkGlobal.IkText.GetBytes(xmlData);
            Data.SetData(data);

            return IkGlobal.IkRtn.Ok;
        }
    }
}
