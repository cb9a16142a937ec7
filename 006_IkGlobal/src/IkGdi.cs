using System.Drawing;
using DevExpress.Pdf;

namespace IkGlobal
{
    public static class IkGdi
    {
        /// <summary>
        /// Keeps the PDF page units: Left and Top are the rectangle's upper-left corner in points,
        /// y growing upwards, as PdfPoint takes them.
        /// </summary>
        public static RectangleF Convert2Rect(PdfOrientedRectangle rect)
        {
            return new RectangleF((float)rect.Left, (float)rect.Top, (float)rect.Width, (float)rect.Height);
        }
    }
}
