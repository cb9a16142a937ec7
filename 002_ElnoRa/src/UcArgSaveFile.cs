/*
 * Gathers what saving an open file form needs: the form, its model file, its data bytes and
 * whether to confirm first.
 */
namespace ElnoRa
{
    using IkGlobal;
    using IkModel;

    public class UcArgSaveFile : UcArgBase
    {        
        public bool ConfirmToSave { get; set; }

        public frmFileBase Form { get; set; }

        public byte[] Content { get; set; }

        public IkUserFile UserFile { get; set; }

        public UcArgSaveFile(UcArgContext context)
        {            
            this.Context = context;
            ConfirmToSave = false;
        }

        /// <summary>
        /// Reads the model file and then the data from the form, so form must not be null. A null
        /// from GetData makes the call return IkRtn.Others instead of IkRtn.Ok, even though the
        /// other fields are already set by then.
        /// </summary>
        public IkRtn BuildArg(frmFileBase form, bool confirmToSave)
        {
            this.Form = form;
            ConfirmToSave = confirmToSave;
            UserFile = form.ModelObj;
            
            Content = form.GetData();
            if (Content == null)
            {
                return IkRtn.Others;
            }
            else
            {
                return IkRtn.Ok;
            }
        }
    }
}
