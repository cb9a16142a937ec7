/*
 * Bundles the arguments for closing one file form: BuildArg records the form, the model object it
 * exposes, and the close-directly flag alongside the shared context.
 */
using IkModel;

namespace ElnoRa {
    public class UcArgCloseFile : UcArgBase {
            public frmFileBase Form { get; set; }
            public IkUserFile UserFile { get; set; }
            public bool CloseDirectly { get; set; }
        public UcArgCloseFile (UcArgContext context) {
            CloseDirectly = false;
            Context = context;
	    }

        /// <summary>
        /// Reads form.ModelObj, so form must not be null; the result is always Ok.
        /// </summary>
        public IkGlobal.IkRtn BuildArg(frmFileBase form, bool closeDirectly = false) {
            this.Form = form;
            this.UserFile = form.ModelObj;
            this.CloseDirectly = closeDirectly;
            return IkGlobal.IkRtn.Ok;
        }
    }
}
