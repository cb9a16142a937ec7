using System;

using IkGlobal;

namespace IkModel
{
    public class FindResultBase
    {
        public FindSetting Setting { get; set; }

        /// <summary>
        /// -1 in X and Y marks a result with no text position, such as a name match.
        /// </summary>
        public int X { get; set; }

        public int Y { get; set; }

        public IkItemBase ModelObj { get; set; }

        public String Message { get; set; }

        public FindResultBase()
        {
            X = Y = -1;
        }
    }

    /// <summary>
    /// PDF hits are located by page and rectangle rather than by X and Y; they are set to 0, not
    /// -1, so a hit is not taken for a name match.
    /// </summary>
    public class FindResultPdf : FindResultBase
    {
        public int PageNumber { get; set; }

        public System.Drawing.RectangleF SelectRange { get; set; }

        public FindResultPdf()
        {
            X = Y = 0;
        }
    }
}
