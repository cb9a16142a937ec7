/*
 * Bundles the main form, business model, project tree, current project and search result into one
 * settable object that can travel as a single argument.
 */
using System.Windows.Forms;

using IkModel;
using IkControl;

namespace ElnoRa
{
    public class UcArgContext
    {
        public System.Windows.Forms.Form MainForm { get; set; }

        public ElnoRaModel BizModel { get; set; }

        public IkProjectTree ProjectTree { get; set; } 

        public IkProject Project   { get; set; }

        public IkKbFindResult FindResult { get; set; }
    }
}
