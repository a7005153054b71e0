namespace Ralvirix.ShowYou.Model.Type
{
    /// <summary>
    /// Why the current problem is still there after an attempt to solve it.
    /// </summary>
    public enum UnsolvedDetail
    {
        CanceledToSolveByTool,
        FailedToSolveByTool,
        FailedToSolveByUser,
    }
}
