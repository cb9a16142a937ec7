/*
 * Carries a search request, made of the find settings and optional starting model objects,
 * together with a list in which results are collected.
 */
namespace ElnoRa
{
    using System.Collections.Generic;
    using IkModel;
    using IkGlobal;

    public class UcArgFindData : UcArgBase
    {
        public FindSetting Setting { get; set; }

        public List<IkItemBase> StartModelObjs { get; set; }

        public List<FindResultBase> Results { get; set; }

        /// <summary>
        /// Both lists are created here, so callers can add to them right away. The BuildArg
        /// overloads add to StartModelObjs rather than replace it.
        /// </summary>
        public UcArgFindData(UcArgContext context)
        {
            this.Context = context;
            this.Results = new List<FindResultBase>();
            this.StartModelObjs = new List<IkItemBase>();
        }

        public IkRtn BuildArg(FindSetting setting)
        {
            this.Setting = setting;
            return IkRtn.Ok;
        }

        /// <summary>
        /// A null start object is skipped and the list stays unchanged. Each further call adds
        /// another object, duplicates included.
        /// </summary>
        public IkRtn BuildArg(FindSetting setting, IkItemBase startModelObj)
        {
            this.Setting = setting;
            if (startModelObj != null)
            {
                this.StartModelObjs.Add(startModelObj);
            }

            return IkRtn.Ok;
        }

        /// <summary>
        /// Copies the elements of the given list, so later changes to that list do not reach
        /// StartModelObjs.
        /// </summary>
        public IkRtn BuildArg(FindSetting setting, List<IkItemBase> startModelObjs)
        {
            this.Setting = setting;
            if (startModelObjs != null)
            {
                this.StartModelObjs.AddRange(startModelObjs);
            }

            return IkRtn.Ok;
        }
    }
}
