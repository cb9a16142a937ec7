/*
 * Supplies the program's icons as blank 16x16 bitmaps. One ImageList of 37 images serves controls
 * that pick an icon by index, and the named images serve single commands. Every property is built
 * once, when the class is first used. Each call to Blank makes a separate Bitmap, so no two
 * properties share an image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IkGlobal.Resource
{
    /// <summary>
    /// The program's icons. The art is not in the source, so every image is a blank 16x16
    /// placeholder made here; indexes up to 36 are used by the trees and toolbars.
    /// </summary>
    public static class IkImages
    {
        /// <summary>
        /// ImageList indexes run from 0 to 36, so an index of 37 or more is out of range.
        /// </summary>
        private const int ImageCount = 37;

        public static ImageList ImagesList { get; } = BuildImagesList();

        public static Image NewFile { get; } = Blank();
        public static Image NewFold { get; } = Blank();
        public static Image OpenedFile { get; } = Blank();
        public static Image OpenedFold { get; } = Blank();
        public static Image CloseProject { get; } = Blank();
        public static Image Print { get; } = Blank();
        public static Image PrintPreview { get; } = Blank();
        public static Image Exit { get; } = Blank();
        public static Image Delete { get; } = Blank();
        public static Image DeleteFile { get; } = Blank();
        public static Image SelectAll { get; } = Blank();
        public static Image Save { get; } = Blank();
        public static Image SaveAll { get; } = Blank();
        public static Image Import { get; } = Blank();
        public static Image Export { get; } = Blank();
        public static Image Setting { get; } = Blank();
        public static Image Find { get; } = Blank();
        public static Image Rename { get; } = Blank();

        private static Image Blank()
        {
            return new Bitmap(16, 16);
        }

        private static ImageList BuildImagesList()
        {
            ImageList list = new ImageList();
            // This size matches the bitmaps that Blank makes, so each is stored at its own size
            // without being scaled.
            list.ImageSize = new Size(16, 16);
            for (int i = 0; i < ImageCount; i++)
            {
                list.Images.Add(Blank());
            }
            return list;
        }
    }
}
