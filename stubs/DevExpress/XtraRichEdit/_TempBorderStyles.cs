// Stand-in for DevExpress (not served by any registry): temporary copy of the border styles enum
// the editors part defines; deleted when that part lands.
namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }
}
