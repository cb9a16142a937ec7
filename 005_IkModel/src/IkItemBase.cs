/*
 * Base of the model items shown in a tree. It holds an item's options, data and TreeListNode, and
 * each subclass supplies its own FindData search over that content.
 */
using System;
using System.Collections.Generic;
using IkCore.DataFile;
using DevExpress.XtraTreeList.Nodes;
using IkGlobal;


namespace IkModel
{
    public abstract class IkItemBase
    {
        public const string NodeNamePreffix = "Config_";
        public IkOptionModelObj Option { get; set; }
        public BaseItem Data { get; set; }

        public TreeListNode Node { get; set; }
        public String ItemName { get; set; }


        public abstract List<FindResultBase> FindData(FindSetting setting);

        public IkItemBase()
        {
        }
        /// <summary>
        /// Builds a backslash-separated path from column 0 of each node, up to the root; Node must
        /// be set. Example: root "A", child "B" and node "C" give "A\B\C".
        /// </summary>
        public String GetModelViewPath()
        {
            var tempNode = Node;
            string parent = tempNode[0].ToString();
            while (tempNode.ParentNode != null)
            {
                tempNode = tempNode.ParentNode;
                parent = tempNode[0].ToString() + "\\" + parent;
            }
            return parent;
        }
    }
}
