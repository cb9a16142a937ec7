namespace IkGlobal
{
    /// <summary>
    /// IkFile and IkUserFile name the same three comparisons differently, so each value carries
    /// both names; None, the caseless substring match, has no second name.
    /// </summary>
    public enum FindCompareType
    {
        None,
        CaseSensitive,
        WholeWord,
        CaseSensitiveWholeWord,
        Caseless__Substring = CaseSensitive,
        Exact_Substring = WholeWord,
        Exact_Whole = CaseSensitiveWholeWord,
    }

    /// <summary>
    /// All searches names and contents, Name the names only; Flat and None are IkUserFile's names
    /// for the same two.
    /// </summary>
    public enum FindScopeType
    {
        All,
        Name,
        Flat = All,
        None = Name,
    }

    public enum FindNodeType
    {
        AllProject,
        CurrentTree,
    }

    public class FindSetting
    {
        public string Keyword { get; set; }
        public FindCompareType CompareType { get; set; }
        public FindScopeType ScopeType { get; set; }
        public FindNodeType NodeType { get; set; }
        public bool FindSubFolder { get; set; }
    }
}
