// Stand-in for DevExpress (not served by any registry): editor settings that bar edit items show
// as a combo box of values.
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        internal virtual string[] Values => new string[0];
        internal virtual int Width => 100;

        /// <summary>
        /// BeginInit and EndInit are empty here, so nothing is held back between them. In
        /// DevExpress the pair defers property-change updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemCollection : ComponentList<RepositoryItem>
    {
    }

    /// <summary>The installed font families.</summary>
    public class RepositoryItemFontEdit : RepositoryItem
    {
        static string[] _names;

        internal override string[] Values => _names ?? (_names = FontFamily.Families.Select(f => f.Name).ToArray());
        internal override int Width => 140;
    }
}

namespace DevExpress.XtraRichEdit.Design
{
    /// <summary>The usual font sizes in points.</summary>
    public class RepositoryItemRichEditFontSizeEdit : DevExpress.XtraEditors.Repository.RepositoryItem
    {
        internal static readonly float[] Sizes = { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };

        public RichEditControl Control { get; set; }

        internal override string[] Values => Sizes.Select(s => s.ToString()).ToArray();
        internal override int Width => 60;
    }
}
