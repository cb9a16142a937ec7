// Stand-in for DevExpress (not served by any registry): the rich-text editor's RTF writer and
// its HTML import, enough for the code parser's pages: tags dropped, line breaks kept, text
// coloured from the CSS class or style of the element around it.
using System.Collections.Generic;
using System.Drawing;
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
            var fonts = new List<string>();
            var colors = new List<Color>();
            var body = new StringBuilder();
            int at = 0;
            string last = null;
            foreach (Run run in runs)
            {
                Font f = run.Font;
                int color = run.Color.IsEmpty ? 0 : Index(colors, run.Color) + 1;
                string format = @"\f" + Index(fonts, f.Name) + @"\fs" + (int)System.Math.Round(f.SizeInPoints * 2)
                    + (f.Bold ? @"\b" : @"\b0") + (f.Italic ? @"\i" : @"\i0") + (f.Underline ? @"\ul" : @"\ulnone")
                    + (f.Strikeout ? @"\strike" : @"\strike0") + @"\cf" + color + " ";
                if (format != last)
                    body.Append(format);
                last = format;
                for (int i = at; i < at + run.Length; i++)
                {
                    char ch = text[i];
                    if (ch == '\n') body.Append(@"\par ");
                    else if (ch == '\r') continue;
                    else if (ch == '\\' || ch == '{' || ch == '}') body.Append('\\').Append(ch);
                    else if (ch > 127) body.Append(@"\u" + (short)ch + "?");
                    else body.Append(ch);
                }
                at += run.Length;
            }
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl");
            for (int i = 0; i < fonts.Count; i++)
                rtf.Append(@"{\f" + i + " " + fonts[i] + ";}");
            rtf.Append(@"}{\colortbl ;");
            foreach (Color c in colors)
                rtf.Append(@"\red" + c.R + @"\green" + c.G + @"\blue" + c.B + ";");
            return rtf.Append("}").Append(body).Append("}").ToString();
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

        public static string FromHtml(string html, Font font)
        {
            var classColors = new Dictionary<string, Color>();
            foreach (Match block in StyleBlock.Matches(html))
                foreach (Match rule in CssRule.Matches(block.Groups[1].Value))
                    classColors[rule.Groups[1].Value.ToLowerInvariant()] = ColorOf(rule.Groups[2].Value);

            var text = new StringBuilder();
            var runs = new List<Run>();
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
                else if (name == "style" || name == "script")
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
            return Write(text.ToString(), runs);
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
