/*
 * Carries the user file to open, along with Form and Data slots that BuildArg leaves unset.
 */
namespace ElnoRa
{
    using System.Windows.Forms;
    using IkGlobal;
    using IkModel;

    public class UcArgOpenFile : UcArgBase
    {
        public IkUserFile ModelObj { get; set; }

        public System.Windows.Forms.Form Form { get; set; }

        public byte[] Data { get; set; }

        public UcArgOpenFile(UcArgContext context)
        {
            this.Context = context;
        }

        /// <summary>
        /// Only records the file and always reports IkRtn.Ok.
        /// </summary>
        public IkRtn BuildArg(IkUserFile file)
        {
            this.ModelObj = file;
            return IkRtn.Ok;
        }
    }
}
