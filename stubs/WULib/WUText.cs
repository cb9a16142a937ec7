// Stand-in for WULib (not served by any registry): only the members the project calls.
namespace WULib.Text
{
    public static class WUText
    {
        /// <summary>
        /// Ordinal comparison, as string.Compare: 0 when equal.
        /// </summary>
        public static int Compare(string a, string b, bool ignoreCase)
        {
            return string.Compare(a, b, ignoreCase ? System.StringComparison.OrdinalIgnoreCase
                : System.StringComparison.Ordinal);
        }
    }
}
