/*
 * Holds a folder in the item tree: its options (name, password, comment) and two child lists, one
 * for subfolders and one for user files. AddChild and RemoveChild sort an item into the right list
 * by its runtime type, and FindData reports only a match on the folder's own name.
 */
using System.Collections.Generic;
using System.Xml;

using IkGlobal;
using IkCore;
using IkCore.DataFile;

namespace IkModel
{
    public class IkFold : IkItemBase
    {
        /// <summary>
        /// This hides the base property with a typed view: reading it throws InvalidCastException
        /// if the base holds another type, and a null base value reads as null.
        /// </summary>
        public new BaseEntry Data
        {
            get { return (BaseEntry)base.Data; }
            set { base.Data = value; }
        }

        public new IkOptionFold Option
        {
            get { return (IkOptionFold)base.Option; }
            set { base.Option = value; }
        }

        public List<IkUserFile> Files { get; set; }

        public List<IkFold> Folds { get; set; }

        public XmlNode DirNode { get; set; }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public IkFold()
            : base()
        {
            Option = new IkOptionFold();

            Files = new List<IkUserFile>();
            Folds = new List<IkFold>();
        }

        /// <summary>
        /// An item that is neither a folder nor a user file is ignored without error.
        /// </summary>
        public void AddChild(IkItemBase item)
        {
            if (item is IkFold)
            {
                this.Folds.Add((IkFold)item);
            }
            else if (item is IkUserFile)
            {
                this.Files.Add((IkUserFile)item);
            }
        }

        /// <summary>
        /// List.Remove drops only the first equal entry and does nothing if the item is absent.
        /// </summary>
        public void RemoveChild(IkItemBase item)
        {
            if (item is IkFold)
            {
                this.Folds.Remove((IkFold)item);
            }
            else if (item is IkUserFile)
            {
                this.Files.Remove((IkUserFile)item);
            }
        }

        /// <summary>
        /// Subfolders and files are not searched here, and X and Y stay -1, the mark of a name
        /// match.
        /// </summary>
        public override List<FindResultBase> FindData(FindSetting setting)
        {
            string path = this.GetModelViewPath();

            List<FindResultBase> rstList = new List<FindResultBase>();

            // 匹配文件夹名称。
            if (IkGlobal.IkText.CompareKeyword(this.Option.Name, setting.Keyword, setting.CompareType))
            {
                var fr = new FindResultBase();
                fr.Setting = setting;
                fr.ModelObj = this;
                fr.X = fr.Y = -1;
                fr.Message = path;
                rstList.Add(fr);
            }

            return rstList;
        }
    }
}
