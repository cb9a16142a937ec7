using System.Collections.Generic;
using System.Xml;

using IkGlobal;
using IkCore;
using IkCore.DataFile;

namespace IkModel
{
    /// <summary>
    /// 工程。The data file holds a ConfigFold entry (the "ProjectSetting" option and the
    /// "NoteLibDir" directory XML) and a DataFold entry with every item's option stream
    /// ("Config_" + ItemName) and its data stream, or its entry for a folder, named ItemName.
    /// The directory XML alone tells which folder holds which item.
    /// </summary>
    public class IkProject
    {
        public const string ConfigFoldName = "ConfigFold";
        public const string DataFoldName = "DataFold";
        public const string SettingName = "ProjectSetting";
        public const string DirName = "NoteLibDir";

        public IkOptionProject Option { get; set; }
        public IkDataFile Df { get; set; }
        public List<IkFold> Folds { get; set; }
        public List<IkUserFile> Files { get; set; }
        public BaseEntry DataFold { get; set; }
        public BaseEntry ConfigFold { get; set; }
        public XmlDocument XmlDoc { get; set; }
        public XmlNode DirNode { get; set; }

        public IkProject()
        {
            Option = new IkOptionProject();
            Folds = new List<IkFold>();
            Files = new List<IkUserFile>();
        }

        /// <summary>
        /// Writes a new project file with this project's option and an empty directory; the file
        /// is left open in Df.
        /// </summary>
        public IkRtn CreateFile(string path)
        {
            Df = new IkDataFile();
            IkRtn rtn = Df.OpenFile(path, true);
            if (rtn != IkRtn.Ok)
                return rtn;
            ConfigFold = Df.InsertEntry(Df.Root, ConfigFoldName);
            DataFold = Df.InsertEntry(Df.Root, DataFoldName);
            Option.Data = Df.InsertData(ConfigFold, SettingName, Option.BuildXml(null));

            XmlDoc = new XmlDocument();
            XmlDoc.LoadXml("<" + DirName + " />");
            DirNode = XmlDoc.DocumentElement;
            Df.InsertData(ConfigFold, DirName, XmlDoc.OuterXml);

            return Df.Commit();
        }

        public IkRtn Init(IkDataFile df)
        {
            Df = df;
            ConfigFold = df.Root.GetEntry(ConfigFoldName);
            DataFold = df.Root.GetEntry(DataFoldName);

            Option = new IkOptionProject(ConfigFold.GetStream(SettingName));
            Option.ParseXml(Option.ReadTextData());

            XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;
            XmlDoc.LoadXml(df.ReadTextData(ConfigFold.GetStream(DirName)));
            DirNode = XmlDoc.DocumentElement;

            Folds.Clear();
            Files.Clear();
            LoadItems(DirNode, null);
            return IkRtn.Ok;
        }

        /// <summary>
        /// Builds the items a directory node lists, folders with their own children first.
        /// </summary>
        private void LoadItems(XmlNode dirNode, IkFold parentFold)
        {
            foreach (XmlNode node in dirNode.ChildNodes)
            {
                string itemName = node.Attributes["ItemName"].Value;
                BaseStream option = DataFold.GetStream(IkItemBase.NodeNamePreffix + itemName);
                IkItemBase item;
                if (node.Name == "Fold")
                {
                    IkFold fold = new IkFold();
                    fold.Option = new IkOptionFold(option);
                    fold.Data = DataFold.GetEntry(itemName);
                    fold.DirNode = node;
                    LoadItems(node, fold);
                    item = fold;
                }
                else
                {
                    IkUserFile file = new IkUserFile();
                    file.Option = new IkOptionFile(option);
                    file.Data = DataFold.GetStream(itemName);
                    file.DirNode = node;
                    item = file;
                }
                item.ItemName = itemName;
                item.Option.ParseXml(item.Option.ReadTextData());

                if (parentFold == null)
                    AddChild(item);
                else
                    parentFold.AddChild(item);
            }
        }

        /// <summary>
        /// Adds the item under the folder, or at project level for null, in the model and in the
        /// directory XML; its streams must already be in DataFold.
        /// </summary>
        public IkRtn ImportItem(IkFold parentFold, IkItemBase item)
        {
            XmlElement node = XmlDoc.CreateElement(item is IkFold ? "Fold" : "File");
            node.SetAttribute("ItemName", item.ItemName);
            if (item is IkFold)
                ((IkFold)item).DirNode = node;
            else
                ((IkUserFile)item).DirNode = node;

            if (parentFold == null)
            {
                AddChild(item);
                DirNode.AppendChild(node);
            }
            else
            {
                parentFold.AddChild(item);
                parentFold.DirNode.AppendChild(node);
            }
            return IkRtn.Ok;
        }

        /// <summary>
        /// Drops the item's streams, its link to its parent and its directory node; the items
        /// below a folder are left to the caller, which removes each of them too.
        /// </summary>
        public IkRtn RemoveObj(IkItemBase item)
        {
            DataFold.Remove(IkItemBase.NodeNamePreffix + item.ItemName);
            DataFold.Remove(item.ItemName);

            XmlNode node = IkModelHelp.GetDirNodeByObj(item);
            if (node != null && node.ParentNode != null)
                node.ParentNode.RemoveChild(node);

            RemoveChild(item);
            RemoveFromFolds(Folds, item);
            return IkRtn.Ok;
        }

        private void RemoveFromFolds(List<IkFold> folds, IkItemBase item)
        {
            foreach (IkFold fold in folds)
            {
                fold.RemoveChild(item);
                RemoveFromFolds(fold.Folds, item);
            }
        }

        public void AddChild(IkItemBase item)
        {
            if (item is IkFold)
                Folds.Add((IkFold)item);
            else if (item is IkUserFile)
                Files.Add((IkUserFile)item);
        }

        public void RemoveChild(IkItemBase item)
        {
            if (item is IkFold)
                Folds.Remove((IkFold)item);
            else if (item is IkUserFile)
                Files.Remove((IkUserFile)item);
        }

        public IkRtn Commit()
        {
            return Df.Commit();
        }
    }
}
