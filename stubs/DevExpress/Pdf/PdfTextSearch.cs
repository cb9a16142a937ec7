// Stand-in for DevExpress (not served by any registry): the PDF positions, search parameters and
// results that the viewer takes and gives. Positions are in page points, origin bottom-left.
using System.Collections.Generic;

namespace DevExpress.Pdf
{
    public struct PdfPoint
    {
        public PdfPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }
    }

    public class PdfDocumentPosition
    {
        public PdfDocumentPosition(int pageNumber, PdfPoint point)
        {
            PageNumber = pageNumber;
            Point = point;
        }

        /// <summary>1-based.</summary>
        public int PageNumber { get; }

        public PdfPoint Point { get; }
    }

    /// <summary>
    /// An upright rectangle on a page: Top is the upper edge (the larger y, as the origin is
    /// bottom-left) and Bottom = Top - Height.
    /// </summary>
    public class PdfOrientedRectangle
    {
        public PdfOrientedRectangle(double left, double top, double width, double height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public double Left { get; }

        public double Top { get; }

        public double Width { get; }

        public double Height { get; }

        public double Right => Left + Width;

        public double Bottom => Top - Height;
    }

    public enum PdfTextSearchDirection
    {
        Forward
    }

    public class PdfTextSearchParameters
    {
        public bool CaseSensitive { get; set; }

        public bool WholeWords { get; set; }

        public PdfTextSearchDirection Direction { get; set; }
    }

    public enum PdfTextSearchStatus
    {
        NotFound,
        Found,
        /// <summary>No further match after earlier ones.</summary>
        Finished
    }

    public class PdfTextSearchResults
    {
        public PdfTextSearchStatus Status { get; internal set; }

        /// <summary>1-based; 0 when nothing was found.</summary>
        public int PageNumber { get; internal set; }

        /// <summary>One rectangle per line the match covers.</summary>
        public List<PdfOrientedRectangle> Rectangles { get; } = new List<PdfOrientedRectangle>();
    }

    public class PdfSelectionContent
    {
        public PdfSelectionContent(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
