/*
 * Carries source code before and after parsing, together with a line count.
 */
namespace IkModel
{
    public class IkParseResult
    {
        public string OriginCode { get; set; }

        public string ParsedCode { get; set; }

        public long LineCounter { get; set; }

        public IkParseResult()
        {

        }
    }
}
