namespace IkGlobal
{
    /// <summary>
    /// Result of a model or biz method. Success and None name the same value as Ok, because
    /// callers compare the Ok a method returns with either of them.
    /// </summary>
    public enum IkRtn
    {
        Ok,
        Success = Ok,
        None = Ok,
        Cancel,
        No,
        Failure,
        Error,
        FileNotExists,
        Others,
    }
}
