/*
 * Carries a path string, plus the shared context passed to the constructor.
 */
using IkGlobal;

namespace ElnoRa
{
    public class UcArgCreateKb : UcArgBase
    {
        public string Path { get; set; }

        public UcArgCreateKb(UcArgContext context)
        {
            Context = context;
        }
    }
}
