// Stand-in for DevExpress (not served by any registry): the rich-text editor's RTF reader and
// writer (text and runs of font and colour) and its HTML import, enough for the code parser's
// pages: tags dropped, line breaks kept, text coloured from the CSS class or style around it.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.XtraRichEdit
{
    static class RtfFormat
    {
        internal struct Run
        {
            public int Length;
            public Font Font;
            public Color Color;
        }

        // Runs of an empty colour take the default one.
        public static string Write(string text, IEnumerable<Run> runs)
        {
            // Only runs of font and colour are written in this stub, so paragraph formatting such
            // as alignment or spacing is not saved, as it is by DevExpress's RTF export.
            var fonts = new List<string>();
            var colors = new List<int>();
            var body = new StringBuilder();
            int at = 0;
            string last = null;
            foreach (Run run in runs)
            {
                Font f = run.Font;
                int color = run.Color.IsEmpty ? 0 : Index(colors, run.Color.ToArgb()) + 1;
                string format = @"\f" + Index(fonts, f.Name) + @"\fs" + (int)System.Math.Round(f.SizeInPoints * 2)
                    + (f.Bold ? @"\b" : @"\b0") + (f.Italic ? @"\i" : @"\i0") + (f.Underline ? @"\ul" : @"\ulnone")
                    + (f.Strikeout ? @"\strike" : @"\strike0") + @"\cf" + color + " ";
                if (format != last)
                    body.Append(format);
                last = format;
                Escape(body, text.Substring(at, run.Length));
                at += run.Length;
            }
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl");
            for (int i = 0; i < fonts.Count; i++)
                Escape(rtf.Append(@"{\f" + i + " "), fonts[i]).Append(";}");
            rtf.Append(@"}{\colortbl ;");
            foreach (Color c in colors.Select(Color.FromArgb))
                rtf.Append(@"\red" + c.R + @"\green" + c.G + @"\blue" + c.B + ";");
            return rtf.Append("}").Append(body).Append("}").ToString();
        }

        static StringBuilder Escape(StringBuilder rtf, string text)
        {
            foreach (char ch in text)
            {
                if (ch == '\n') rtf.Append(@"\par ");
                else if (ch == '\t') rtf.Append(@"\tab ");
                else if (ch == '\\' || ch == '{' || ch == '}') rtf.Append('\\').Append(ch);
                else if (ch > 127) rtf.Append(@"\u" + (short)ch + "?");
                else if (ch != '\r') rtf.Append(ch);
            }
            return rtf;
        }

        static int Index<T>(List<T> list, T item)
        {
            int at = list.IndexOf(item);
            if (at < 0)
            {
                list.Add(item);
                at = list.Count - 1;
            }
            return at;
        }

        // RTF read here: text, paragraphs, tabs, \uN and \'xx (in the \ansicpg code page) and the
        // runs of font, size, bold, italic, underline, strikeout and colour; the rest is passed over.
        public static string Read(string rtf, Font font, List<Run> runs)
        {
            // Table rows and cells come out only as line ends and tabs in this stub, and paragraph
            // formatting such as alignment and indents is lost, whereas DevExpress's RTF import
            // keeps tables and paragraph properties in the document.
            var fonts = new Dictionary<int, string>();
            var colors = new List<Color>();
            var made = new Dictionary<string, Font>();
            var text = new StringBuilder();
            var bytes = new List<byte>();
            var stack = new Stack<State>();
            var st = new State { Size = font.SizeInPoints * 2, Uc = 1 };
            Encoding enc = Encoding.GetEncoding(1252);
            int deff = 0, red = -1, green = 0, blue = 0, skipUnits = 0;
            bool groupStart = false;

            void Add(string s)
            {
                if (st.Skip || s.Length == 0)
                    return;
                if (st.Dest == 1)
                    fonts[st.Font] = (fonts.TryGetValue(st.Font, out string name) ? name : "") + s.TrimEnd(';');
                else if (st.Dest == 2)
                    foreach (char c in s)
                    {
                        if (c != ';')
                            continue;
                        colors.Add(red < 0 ? Color.Empty : Color.FromArgb(red, green, blue));
                        red = -1;
                        green = blue = 0;
                    }
                else
                {
                    string family = fonts.TryGetValue(st.Font, out string f) || fonts.TryGetValue(deff, out f) ? f : font.Name;
                    string key = family + "|" + st.Size + "|" + st.Style;
                    if (!made.TryGetValue(key, out Font runFont))
                        made[key] = runFont = new Font(family, st.Size / 2, st.Style);
                    Color color = st.Color < colors.Count ? colors[st.Color] : Color.Empty;
                    if (runs.Count > 0 && runs[runs.Count - 1].Font == runFont && runs[runs.Count - 1].Color == color)
                    {
                        Run last = runs[runs.Count - 1];
                        last.Length += s.Length;
                        runs[runs.Count - 1] = last;
                    }
                    else
                        runs.Add(new Run { Length = s.Length, Font = runFont, Color = color });
                    text.Append(s);
                }
            }

            foreach (Match m in RtfToken.Matches(rtf))
            {
                if (m.Groups[3].Success)
                {
                    if (skipUnits > 0)
                        skipUnits--;
                    else if (!st.Skip)
                        bytes.Add(System.Convert.ToByte(m.Groups[3].Value, 16));
                    continue;
                }
                if (bytes.Count > 0)
                {
                    Add(enc.GetString(bytes.ToArray()));
                    bytes.Clear();
                }
                bool first = groupStart;
                groupStart = false;
                string word = m.Groups[1].Value;
                int arg = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : -1;
                if (m.Value == "{")
                {
                    stack.Push(st);
                    groupStart = true;
                }
                else if (m.Value == "}")
                    st = stack.Count > 0 ? stack.Pop() : st;
                else if (m.Groups[5].Success)
                {
                    string s = m.Value;
                    int skip = System.Math.Min(skipUnits, s.Length);
                    skipUnits -= skip;
                    Add(s.Substring(skip));
                }
                else if (m.Groups[4].Success)
                {
                    char c = m.Groups[4].Value[0];
                    if (c == '*' && first) st.Skip = true;
                    else if (c == '\\' || c == '{' || c == '}') Add(c.ToString());
                    else if (c == '~') Add(" ");
                    else if (c == '_') Add("-");
                    else if (c == '\n' || c == '\r') Add("\n");
                }
                else if (word == "fonttbl") st.Dest = 1;
                else if (word == "colortbl") st.Dest = 2;
                else if (first && SkippedGroups.Contains(word)) st.Skip = true;
                else if (word == "f") st.Font = arg;
                else if (word == "deff") deff = arg;
                else if (word == "ansicpg") enc = Encoding.GetEncoding(arg);
                else if (word == "red") red = arg;
                else if (word == "green") green = arg;
                else if (word == "blue") blue = arg;
                else if (word == "fs") st.Size = arg;
                else if (word == "cf") st.Color = arg;
                else if (word == "b") st.Style = Toggle(st.Style, FontStyle.Bold, arg != 0);
                else if (word == "i") st.Style = Toggle(st.Style, FontStyle.Italic, arg != 0);
                else if (word == "ul") st.Style = Toggle(st.Style, FontStyle.Underline, arg != 0);
                else if (word == "ulnone") st.Style = Toggle(st.Style, FontStyle.Underline, false);
                else if (word == "strike") st.Style = Toggle(st.Style, FontStyle.Strikeout, arg != 0);
                else if (word == "plain")
                {
                    st.Style = FontStyle.Regular;
                    st.Size = font.SizeInPoints * 2;
                    st.Font = deff;
                    st.Color = 0;
                }
                else if (word == "uc") st.Uc = arg;
                else if (word == "u")
                {
                    Add(((char)(arg < 0 ? arg + 65536 : arg)).ToString());
                    skipUnits = st.Uc;
                }
                else if (word == "par" || word == "line" || word == "row") Add("\n");
                else if (word == "tab" || word == "cell") Add("\t");
                else if (Symbols.TryGetValue(word, out string symbol)) Add(symbol);
            }
            return text.ToString();
        }

        struct State
        {
            public int Font, Color, Uc, Dest;
            public float Size;
            public FontStyle Style;
            public bool Skip;
        }

        static FontStyle Toggle(FontStyle style, FontStyle flag, bool on)
        {
            return on ? style | flag : style & ~flag;
        }

        static readonly Regex RtfToken = new Regex(
            @"\\([a-zA-Z]+)(-?\d+)? ?|\\'([0-9a-fA-F]{2})|\\(.)|[{}]|[\r\n]+|([^\\{}\r\n]+)", RegexOptions.Singleline);
        /// <summary>
        /// A group named here is dropped with all its content, so pictures, headers and footers in
        /// the RTF are lost in this stub, unlike DevExpress's RichEditControl, which loads them.
        /// </summary>
        static readonly HashSet<string> SkippedGroups = new HashSet<string> { "stylesheet", "info", "pict",
            "header", "footer", "headerl", "headerr", "headerf", "footerl", "footerr", "footerf", "listtable",
            "listoverridetable", "fldinst", "object", "revtbl", "footnote", "filetbl" };
        static readonly Dictionary<string, string> Symbols = new Dictionary<string, string> {
            { "emdash", "\u2014" }, { "endash", "\u2013" }, { "bullet", "\u2022" }, { "lquote", "\u2018" },
            { "rquote", "\u2019" }, { "ldblquote", "\u201c" }, { "rdblquote", "\u201d" } };

        static readonly Regex Token = new Regex(@"<!--.*?-->|<(/?)(\w+)([^>]*)>|<![^>]*>|[^<]+|<",
            RegexOptions.Singleline);
        static readonly Regex StyleBlock = new Regex(@"<style[^>]*>(.*?)</style>",
            RegexOptions.Singleline | RegexOptions.IgnoreCase);
        static readonly Regex CssRule = new Regex(@"\.([\w-]+)\s*\{([^}]*)\}");
        static readonly Regex ColorDecl = new Regex(@"(?<![-\w])color\s*:\s*([^;""']+)",
            RegexOptions.IgnoreCase);
        static readonly Regex ClassAttr = new Regex(@"class\s*=\s*[""']?([\w-]+)", RegexOptions.IgnoreCase);
        static readonly Regex StyleAttr = new Regex(@"style\s*=\s*(""[^""]*""|'[^']*')", RegexOptions.IgnoreCase);
        // Cells, rows and blocks end a line; elements that never close are not stacked.
        static readonly HashSet<string> LineEnds = new HashSet<string> { "p", "div", "tr", "td", "li", "table" };
        static readonly HashSet<string> Empty = new HashSet<string> { "br", "img", "hr", "meta", "link", "input" };

        public static string FromHtml(string html, Font font, List<Run> runs)
        {
            // Only the text colour is taken from the HTML in this stub, from style attributes and
            // from class rules in style blocks. Every run keeps the editor's font, and bold,
            // sizes, tables and images are not carried over as they are by DevExpress's HTML
            // import.
            var classColors = new Dictionary<string, Color>();
            foreach (Match block in StyleBlock.Matches(html))
                foreach (Match rule in CssRule.Matches(block.Groups[1].Value))
                    classColors[rule.Groups[1].Value.ToLowerInvariant()] = ColorOf(rule.Groups[2].Value);

            var text = new StringBuilder();
            var open = new List<KeyValuePair<string, Color>>();
            bool skip = false, collapsible = false;
            foreach (Match m in Token.Matches(html))
            {
                string name = m.Groups[2].Value.ToLowerInvariant();
                bool close = m.Groups[1].Value == "/";
                Color color = open.Count > 0 ? open[open.Count - 1].Value : Color.Empty;
                if (!m.Groups[2].Success)
                {
                    if (skip || m.Value.StartsWith("<!"))
                        continue;
                    foreach (char ch in WebUtility.HtmlDecode(m.Value))
                    {
                        bool white = ch == ' ' || ch == '\t' || ch == '\r' || ch == '\n';
                        // Runs of source white space show as one space, none at a line start.
                        if (white && (collapsible || text.Length == 0 || text[text.Length - 1] == '\n'))
                            continue;
                        Append(text, runs, white || ch == '\u00a0' ? ' ' : ch, color, font);
                        collapsible = white;
                    }
                }
                else if (name == "style" || name == "script" || name == "title")
                    skip = !close;
                else if (name == "br" || close && LineEnds.Contains(name) && text.Length > 0
                    && text[text.Length - 1] != '\n')
                {
                    if (collapsible)
                    {
                        text.Length--;
                        Run last = runs[runs.Count - 1];
                        last.Length--;
                        runs[runs.Count - 1] = last;
                    }
                    Append(text, runs, '\n', color, font);
                    collapsible = false;
                }
                if (!m.Groups[2].Success || Empty.Contains(name))
                    continue;
                if (close)
                {
                    int at = open.FindLastIndex(e => e.Key == name);
                    if (at >= 0)
                        open.RemoveRange(at, open.Count - at);
                }
                else if (!m.Groups[3].Value.EndsWith("/"))
                {
                    string attrs = m.Groups[3].Value;
                    Match cls = ClassAttr.Match(attrs), style = StyleAttr.Match(attrs);
                    Color own = style.Success ? ColorOf(style.Groups[1].Value) : Color.Empty;
                    if (own.IsEmpty && cls.Success)
                        classColors.TryGetValue(cls.Groups[1].Value.ToLowerInvariant(), out own);
                    open.Add(new KeyValuePair<string, Color>(name, own.IsEmpty ? color : own));
                }
            }
            return text.ToString();
        }

        static void Append(StringBuilder text, List<Run> runs, char ch, Color color, Font font)
        {
            text.Append(ch);
            if (runs.Count > 0 && runs[runs.Count - 1].Color == color)
            {
                Run last = runs[runs.Count - 1];
                last.Length++;
                runs[runs.Count - 1] = last;
            }
            else
                runs.Add(new Run { Length = 1, Font = font, Color = color });
        }

        // The colour a CSS declaration list names; empty when it names none.
        static Color ColorOf(string css)
        {
            Match m = ColorDecl.Match(css);
            return m.Success ? ColorTranslator.FromHtml(m.Groups[1].Value.Trim()) : Color.Empty;
        }
    }
}
