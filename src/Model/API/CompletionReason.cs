namespace Ralvirix.ShowYou.Model.API
{
    /// <summary>
    /// Why the wizard ends on the completion page.
    /// </summary>
    public enum CompletionReason
    {
        DeleteAllProblems,
        NoSolvableProblems,
        NotRalvirixProducts,
        UnsupportedDriver,
        NoPrintQueues,
        UnknownError,
    }
}
