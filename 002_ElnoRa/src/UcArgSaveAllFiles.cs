/*
 * Collects the arguments for saving all files: BuildArg scans the main form's MDI child windows
 * and keeps those file forms that report needing a save, alongside a confirm flag.
 */
using System.Collections.Generic;

namespace ElnoRa {
    public class UcArgSaveAllFiles : UcArgBase {
        public bool ConfirmToSave { get; set; }
        public List<frmFileBase> Forms { get; set; }
        public UcArgSaveAllFiles (UcArgContext context) {
            Context = context;
            Forms = new List<frmFileBase>();
            ConfirmToSave = false;
	    }

        public IkGlobal.IkRtn BuildArg(bool confirmToSave) {
            this.ConfirmToSave = confirmToSave;
            for (int i = 0; i < Context.MainForm.MdiChildren.Length; ++i) {
                // Children that are not frmFileBase become null and are skipped; matches are
                // appended to the list created in the constructor, so entries from any earlier
                // call remain.
                frmFileBase frm = Context.MainForm.MdiChildren[i] as frmFileBase;
                if ((frm != null) && frm.NeedSave) {
                    Forms.Add(frm);
                }
            }
            return IkGlobal.IkRtn.Ok;
        }
    }
}
