/*
 * Pairs a model item with the new name it should take. BuildArg stores both as given and always
 * returns IkRtn.Ok without checking either.
 */
namespace ElnoRa
{
    using IkModel;
    using IkGlobal;

    public class UcArgRenameObj : UcArgBase
    {
        public string NewName { get; set; }

        public IkItemBase ModelObj { get; set; }

        public UcArgRenameObj(UcArgContext context)
        {
            this.Context = context;
        }

        public IkRtn BuildArg(IkItemBase modelObj, string newName)
        {
            NewName = newName;
            ModelObj = modelObj;
            return IkRtn.Ok;
        }
    }
}
