/*
 * Ranks each problem by who, if anyone, can solve it.
 */
namespace Ralvirix.ShowYou.Model.Type
{
    public enum ProblemLevel
    {
        SolvableByUser,
        UnsolvableByUser,
        Unidentified,
        Solved,
    }
}
