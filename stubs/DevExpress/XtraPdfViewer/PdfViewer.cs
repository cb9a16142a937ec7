// Stand-in for DevExpress (not served by any registry): the PDF viewer, built on WinForms. Text and
// its positions come from PdfPig; pages are drawn as white sheets with that text placed where the
// PDF puts it (no images, lines or embedded fonts).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Pdf;
using UglyToad.PdfPig.Content;

namespace DevExpress.XtraPdfViewer
{
    public partial class PdfViewer : System.Windows.Forms.UserControl
    {
        // Pixels around and between pages.
        private const int Gap = 10;

        // One character of a page's text, in points with the origin bottom-left. The space that
        // joins two words is a gap with no box; Bottom/Top are the word's, so a line's characters
        // share one height.
        private struct Glyph
        {
            public char C;
            public bool IsGap;
            public int Line;
            public float X, Left, Right, Bottom, Top, Baseline, Size;
        }

        private class PageData
        {
            public float Width, Height;
            public Glyph[] Glyphs;
            public string Text;
        }

        private readonly List<PageData> pages = new List<PageData>();
        private readonly Panel hostPanel = new Panel();
        private readonly HScrollBar hBar = new HScrollBar();
        private readonly Panel vBarPanel = new Panel();
        private readonly XtraEditors.VScrollBar vBar = new XtraEditors.VScrollBar();
        private readonly Dictionary<int, Tuple<Font, float>> fonts = new Dictionary<int, Tuple<Font, float>>();
        private readonly PageView view;
        private float zoom = 100, dpi;
        private int currentPage;
        private bool settingPage;
        // The selection is a character range of one page's Text; selPage 0 means none.
        private int selPage, selStart, selLength;
        // FindText goes on from the selection until it runs past the last match of the same query.
        private string findKey;
        private bool findEnded, findAny;

        public PdfViewer()
        {
            view = new PageView(this);
            // Callers reach the vertical scroll bar as Controls[1].Controls[2]; Controls[0] stands
            // for the navigation pane, which the stand-in lacks.
            Controls.Add(new Panel { Visible = false });
            Controls.Add(hostPanel);
            hostPanel.Controls.Add(view);
            hostPanel.Controls.Add(hBar);
            hostPanel.Controls.Add(vBarPanel);
            vBarPanel.Controls.Add(vBar);
            vBar.ValueChanged += delegate
            {
                if (!settingPage)
                    currentPage = PageAt(vBar.Value);
                view.Invalidate();
            };
            hBar.ValueChanged += delegate { view.Invalidate(); };
            LayoutParts();
        }

        /// <summary>The bar manager; the stand-in shows no menus of its own.</summary>
        public object MenuManager { get; set; }

        /// <summary>1-based page shown at the top of the view.</summary>
        public int CurrentPageNumber
        {
            get { return currentPage; }
            set
            {
                if (pages.Count == 0)
                    return;
                currentPage = Math.Max(1, Math.Min(value, pages.Count));
                ResetFind();
                // The page set stays current even where the last page cannot scroll to the top.
                settingPage = true;
                vBar.Value = Math.Min(PageTop(currentPage - 1) - Gap, MaxV);
                settingPage = false;
            }
        }

        public int PageCount => pages.Count;

        /// <summary>Zoom in percent; 100 is actual size.</summary>
        public float ZoomFactor
        {
            get { return zoom; }
            set
            {
                value = Math.Max(10, Math.Min(value, 500));
                if (value == zoom)
                    return;
                float ratio = value / zoom;
                int v = vBar.Value, h = hBar.Value;
                zoom = value;
                ClearFonts();
                UpdateScrollBars();
                vBar.Value = Math.Min((int)(v * ratio), MaxV);
                hBar.Value = Math.Min((int)(h * ratio), MaxH);
                view.Invalidate();
            }
        }

        /// <summary>The view's own scroll bars, so setting Value scrolls the pages.</summary>
        public new ScrollBar VerticalScroll => vBar;

        public new ScrollBar HorizontalScroll => hBar;

        public void LoadDocument(Stream stream)
        {
            // Read whole first: callers close the stream as soon as this returns.
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            pages.Clear();
            using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(copy.ToArray()))
            {
                foreach (Page page in doc.GetPages())
                    pages.Add(ReadPage(page));
            }
            selPage = 0;
            ResetFind();
            UpdateScrollBars();
            vBar.Value = hBar.Value = 0;
            currentPage = pages.Count > 0 ? 1 : 0;
            view.Invalidate();
        }

        public PdfTextSearchResults FindText(string text, PdfTextSearchParameters parameters)
        {
            PdfTextSearchResults result = new PdfTextSearchResults();
            string key = text + "\n" + parameters.CaseSensitive + parameters.WholeWords;
            if (key != findKey)
            {
                findKey = key;
                findEnded = findAny = false;
            }
            if (!findEnded && !string.IsNullOrEmpty(text))
            {
                StringComparison cmp = parameters.CaseSensitive ? StringComparison.Ordinal
                    : StringComparison.OrdinalIgnoreCase;
                int page = selPage > 0 ? selPage : Math.Max(currentPage, 1);
                int from = selPage > 0 ? selStart + selLength : 0;
                for (; page <= pages.Count; page++, from = 0)
                {
                    string s = pages[page - 1].Text;
                    for (int at = s.IndexOf(text, from, cmp); at >= 0; at = s.IndexOf(text, at + 1, cmp))
                    {
                        if (parameters.WholeWords && !(IsWordEdge(s, at) && IsWordEdge(s, at + text.Length)))
                            continue;
                        selPage = page;
                        selStart = at;
                        selLength = text.Length;
                        findAny = true;
                        result.Status = PdfTextSearchStatus.Found;
                        result.PageNumber = page;
                        result.Rectangles.AddRange(LineRects(pages[page - 1], at, text.Length));
                        ShowRect(ToClientRect(page - 1, result.Rectangles[0]));
                        view.Invalidate();
                        return result;
                    }
                }
                // No wrap-around: callers loop until the status is no longer Found.
                findEnded = true;
            }
            result.Status = findAny ? PdfTextSearchStatus.Finished : PdfTextSearchStatus.NotFound;
            return result;
        }

        public PdfSelectionContent GetSelectionContent()
        {
            return new PdfSelectionContent(selPage > 0
                ? pages[selPage - 1].Text.Substring(selStart, selLength) : "");
        }

        /// <summary>Selects the characters whose centres lie in a client rectangle, on the first
        /// page that has any.</summary>
        public void Select(RectangleF rect)
        {
            selPage = 0;
            ResetFind();
            for (int i = 0; i < pages.Count && selPage == 0; i++)
            {
                PageData p = pages[i];
                PointF origin = ToClient(i, 0, p.Height);
                float s = Scale;
                int first = -1, last = -1;
                for (int k = 0; k < p.Glyphs.Length; k++)
                {
                    Glyph c = p.Glyphs[k];
                    if (c.IsGap || !rect.Contains(origin.X + (c.Left + c.Right) / 2 * s,
                            origin.Y + (p.Height - (c.Bottom + c.Top) / 2) * s))
                        continue;
                    if (first < 0)
                        first = k;
                    last = k;
                }
                if (first >= 0)
                {
                    selPage = i + 1;
                    selStart = first;
                    selLength = last - first + 1;
                }
            }
            view.Invalidate();
        }

        public PointF GetClientPoint(PdfDocumentPosition position)
        {
            if (pages.Count == 0)
                return PointF.Empty;
            int i = Math.Max(1, Math.Min(position.PageNumber, pages.Count)) - 1;
            return ToClient(i, (float)position.Point.X, (float)position.Point.Y);
        }

        public void ScrollVertical(int pixels)
        {
            vBar.Value = Math.Max(0, Math.Min(vBar.Value + pixels, MaxV));
        }

        public void ScrollHorizontal(int pixels)
        {
            hBar.Value = Math.Max(0, Math.Min(hBar.Value + pixels, MaxH));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutParts();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ClearFonts();
            base.Dispose(disposing);
        }

        private static PageData ReadPage(Page page)
        {
            List<Glyph> glyphs = new List<Glyph>();
            int line = 0;
            Word prev = null;
            foreach (Word word in page.GetWords())
            {
                UglyToad.PdfPig.Core.PdfRectangle box = word.BoundingBox;
                if (prev != null)
                {
                    // A word left of the previous one, or sharing no height with it, starts a line.
                    UglyToad.PdfPig.Core.PdfRectangle p = prev.BoundingBox;
                    if (box.Left < p.Left || box.Bottom >= p.Top || box.Top <= p.Bottom)
                        line++;
                    glyphs.Add(new Glyph { C = ' ', IsGap = true, Line = line });
                }
                foreach (Letter letter in word.Letters)
                {
                    string v = letter.Value ?? "";
                    UglyToad.PdfPig.Core.PdfRectangle g = letter.BoundingBox;
                    double advance = letter.EndBaseLine.X - letter.StartBaseLine.X;
                    // A letter may carry several characters (a ligature): each gets an equal share.
                    for (int i = 0; i < v.Length; i++)
                        glyphs.Add(new Glyph
                        {
                            C = v[i],
                            Line = line,
                            X = (float)(letter.StartBaseLine.X + advance * i / v.Length),
                            Left = (float)(g.Left + (g.Right - g.Left) * i / v.Length),
                            Right = (float)(g.Left + (g.Right - g.Left) * (i + 1) / v.Length),
                            Bottom = (float)box.Bottom,
                            Top = (float)box.Top,
                            Baseline = (float)letter.StartBaseLine.Y,
                            Size = (float)(letter.PointSize > 0 ? letter.PointSize : letter.FontSize)
                        });
                }
                prev = word;
            }
            PageData data = new PageData { Width = (float)page.Width, Height = (float)page.Height };
            data.Glyphs = glyphs.ToArray();
            char[] text = new char[data.Glyphs.Length];
            for (int i = 0; i < text.Length; i++)
                text[i] = data.Glyphs[i].C;
            data.Text = new string(text);
            return data;
        }

        /// <summary>The boxes of a character range, one per line, in page points.</summary>
        private static List<PdfOrientedRectangle> LineRects(PageData page, int start, int length)
        {
            List<PdfOrientedRectangle> rects = new List<PdfOrientedRectangle>();
            int line = -1;
            float l = 0, r = 0, b = 0, t = 0;
            for (int k = start; k <= start + length; k++)
            {
                bool end = k == start + length;
                if (!end && page.Glyphs[k].IsGap)
                    continue;
                if (end || page.Glyphs[k].Line != line)
                {
                    if (line >= 0)
                        rects.Add(new PdfOrientedRectangle(l, t, r - l, t - b));
                    if (end)
                        break;
                    Glyph c = page.Glyphs[k];
                    line = c.Line;
                    l = c.Left; r = c.Right; b = c.Bottom; t = c.Top;
                }
                else
                {
                    Glyph c = page.Glyphs[k];
                    l = Math.Min(l, c.Left); r = Math.Max(r, c.Right);
                    b = Math.Min(b, c.Bottom); t = Math.Max(t, c.Top);
                }
            }
            return rects;
        }

        private static bool IsWordEdge(string s, int at)
        {
            return at == 0 || at == s.Length || !char.IsLetterOrDigit(s[at - 1]) || !char.IsLetterOrDigit(s[at]);
        }

        private void ResetFind()
        {
            findKey = null;
            findEnded = findAny = false;
        }

        // Pixels per point at the current zoom; 72 points make an inch.
        private float Scale
        {
            get
            {
                if (dpi == 0)
                {
                    using (Bitmap b = new Bitmap(1, 1))
                    using (Graphics g = Graphics.FromImage(b))
                        dpi = g.DpiY;
                }
                return zoom / 100 * dpi / 72;
            }
        }

        private int PageTop(int index)
        {
            float y = Gap;
            for (int i = 0; i < index; i++)
                y += pages[i].Height * Scale + Gap;
            return (int)y;
        }

        private int PageAt(int scrollY)
        {
            int page = Math.Min(1, pages.Count);
            for (int i = 1; i < pages.Count && PageTop(i) - Gap <= scrollY; i++)
                page = i + 1;
            return page;
        }

        private int ContentWidth
        {
            get
            {
                float w = 0;
                foreach (PageData p in pages)
                    w = Math.Max(w, p.Width);
                return (int)(w * Scale) + 2 * Gap;
            }
        }

        private int MaxV => Math.Max(0, PageTop(pages.Count) - Math.Max(view.Height, 1));

        private int MaxH => Math.Max(0, ContentWidth - Math.Max(view.Width, 1));

        private PointF ToClient(int index, float x, float y)
        {
            PageData p = pages[index];
            float width = p.Width * Scale, contentWidth = ContentWidth;
            float left = contentWidth > view.Width ? (contentWidth - width) / 2 : (view.Width - width) / 2;
            return new PointF(left - hBar.Value + x * Scale, PageTop(index) - vBar.Value + (p.Height - y) * Scale);
        }

        private RectangleF ToClientRect(int index, PdfOrientedRectangle r)
        {
            PointF p = ToClient(index, (float)r.Left, (float)r.Top);
            return new RectangleF(p.X, p.Y, (float)r.Width * Scale, (float)r.Height * Scale);
        }

        private void ShowRect(RectangleF r)
        {
            if (r.Top < 0 || r.Bottom > view.Height)
                ScrollVertical((int)(r.Top - view.Height / 3));
            if (r.Left < 0 || r.Right > view.Width)
                ScrollHorizontal((int)(r.Left - view.Width / 3));
        }

        private void LayoutParts()
        {
            if (view == null)
                return;
            int w = ClientSize.Width, h = ClientSize.Height;
            int vw = SystemInformation.VerticalScrollBarWidth, hh = SystemInformation.HorizontalScrollBarHeight;
            hostPanel.Bounds = new Rectangle(0, 0, w, h);
            view.Bounds = new Rectangle(0, 0, Math.Max(w - vw, 0), Math.Max(h - hh, 0));
            hBar.Bounds = new Rectangle(0, h - hh, Math.Max(w - vw, 0), hh);
            vBarPanel.Bounds = new Rectangle(w - vw, 0, vw, Math.Max(h - hh, 0));
            vBar.Bounds = new Rectangle(0, 0, vw, Math.Max(h - hh, 0));
            UpdateScrollBars();
        }

        private void UpdateScrollBars()
        {
            SetRange(vBar, PageTop(pages.Count), view.Height, MaxV);
            SetRange(hBar, ContentWidth, view.Width, MaxH);
        }

        private static void SetRange(ScrollBar bar, int content, int visible, int max)
        {
            bar.Enabled = content > visible;
            bar.SmallChange = 20;
            bar.LargeChange = Math.Max(visible, 1);
            bar.Maximum = Math.Max(content - 1, 0);
            bar.Value = Math.Min(bar.Value, max);
        }

        private Tuple<Font, float> FontFor(float pixels)
        {
            int key = (int)Math.Round(pixels * 4);
            Tuple<Font, float> f;
            if (!fonts.TryGetValue(key, out f))
            {
                Font font = new Font(FontFamily.GenericSansSerif, Math.Max(key / 4f, 1), GraphicsUnit.Pixel);
                FontFamily family = font.FontFamily;
                float ascent = font.Size * family.GetCellAscent(FontStyle.Regular) / family.GetEmHeight(FontStyle.Regular);
                fonts[key] = f = Tuple.Create(font, ascent);
            }
            return f;
        }

        private void ClearFonts()
        {
            foreach (Tuple<Font, float> f in fonts.Values)
                f.Item1.Dispose();
            fonts.Clear();
        }

        private void PaintPages(Graphics g, Rectangle clip)
        {
            g.Clear(Color.Gray);
            float s = Scale;
            for (int i = 0; i < pages.Count; i++)
            {
                PageData p = pages[i];
                PointF origin = ToClient(i, 0, p.Height);
                RectangleF sheet = new RectangleF(origin.X, origin.Y, p.Width * s, p.Height * s);
                if (sheet.Bottom < clip.Top)
                    continue;
                if (sheet.Top > clip.Bottom)
                    break;
                g.FillRectangle(Brushes.White, sheet);
                g.DrawRectangle(Pens.DimGray, sheet.X, sheet.Y, sheet.Width, sheet.Height);
                if (selPage == i + 1)
                {
                    using (Brush b = new SolidBrush(Color.FromArgb(110, SystemColors.Highlight)))
                        foreach (PdfOrientedRectangle r in LineRects(p, selStart, selLength))
                            g.FillRectangle(b, ToClientRect(i, r));
                }
                foreach (Glyph c in p.Glyphs)
                {
                    if (c.IsGap || char.IsWhiteSpace(c.C))
                        continue;
                    Tuple<Font, float> f = FontFor(c.Size * s);
                    float y = origin.Y + (p.Height - c.Baseline) * s - f.Item2;
                    if (y > clip.Bottom || y + f.Item1.Size * 2 < clip.Top)
                        continue;
                    g.DrawString(c.C.ToString(), f.Item1, Brushes.Black, origin.X + c.X * s, y,
                        StringFormat.GenericTypographic);
                }
            }
        }

        // The surface the pages are drawn on.
        private class PageView : Control
        {
            private readonly PdfViewer owner;

            public PageView(PdfViewer owner)
            {
                this.owner = owner;
                DoubleBuffered = true;
                ResizeRedraw = true;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                owner.PaintPages(e.Graphics, e.ClipRectangle);
            }

            /// <summary>
            /// A press only takes focus here, so dragging selects no text. The DevExpress viewer
            /// selects text when the mouse is dragged over the page.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                Focus();
                base.OnMouseDown(e);
            }

            /// <summary>
            /// Every wheel turn scrolls here, whether or not Ctrl is held. The DevExpress viewer
            /// zooms on Ctrl plus the wheel.
            /// </summary>
            protected override void OnMouseWheel(MouseEventArgs e)
            {
                owner.ScrollVertical(-e.Delta / 120 * 3 * owner.vBar.SmallChange);
            }
        }
    }
}
