/*
 * Wraps one find result to be shown. BuildArg stores it, null included, and always returns
 * IkRtn.Ok.
 */
namespace ElnoRa
{
    using IkGlobal;
    using IkModel;

    public class UcArgShowFindingResult : UcArgBase
    {
        public IkModel.FindResultBase Result { get; set; }
        
        public UcArgShowFindingResult(UcArgContext context)
        {
            this.Context = context;
        }

        public IkRtn BuildArg(FindResultBase result)
        {
            Result = result;            
            return IkRtn.Ok;
        }
    }
}
