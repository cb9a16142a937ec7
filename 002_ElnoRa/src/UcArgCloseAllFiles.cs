/*
 * Holds a context and a close-directly flag, which stays false until a caller sets it.
 */
namespace ElnoRa {
    public class UcArgCloseAllFiles : UcArgBase {
        public bool CloseDirectly { get; set; }
        public UcArgCloseAllFiles(UcArgContext context) {
            CloseDirectly = false;
            Context = context;
	    }
    }
}
