using System;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Model.Type;

namespace Ralvirix.ShowYou.ViewModel
{
    /// <summary>
    /// Runs the solve step and then picks the next page from the solver's response.
    /// </summary>
    public class SolvingPageViewModel : ProcessingPageViewModel
    {
        public SolvingPageViewModel( ProblemSolverAPI problemSolver ) : base( problemSolver )
        {
            // Shows a determinate progress bar, unlike the indeterminate default other processing
            // pages may keep.
            IsProgressBarIndeterminate = false;

            ProcessMethod = ( ProblemSolverAPI solver, Action<ProblemInfo> subscriber ) =>
            {
                // Falls back to an empty description when no problem info is present.
                Description = ProblemSolver.ProblemInfo.Map(p => p.SolvingStatus).ValueOr( string.Empty );
                // Not awaited; CompleteTransition is expected to run later and read
                // ResponseOfSolve.
                ProblemSolver.SolveAsync();
            };
            CompleteTransition = () =>
            {
                switch ( ProblemSolver.ResponseOfSolve )
                {
                    case ProblemSolverAPI.Response.Solve.Succeeded:
                        // After a successful solve, diagnosis is rerun if print queues are known,
                        // otherwise the flow restarts from preparation.
                        Navigate( problemSolver.PrintQueues.HasValue ? PageID.DiagnosingPage : PageID.PreparingPage );
                        break;
                    case ProblemSolverAPI.Response.Solve.Failed:
                    case ProblemSolverAPI.Response.Solve.Cancelled:
                        // If ProblemInfo is empty, no navigation happens and the page stays where
                        // it is.
                        ProblemSolver.ProblemInfo.MatchSome( p =>
                        {
                            switch ( p.ProblemLevel )
                            {
                                case ProblemLevel.SolvableProblem:
                                    // A problem marked solvable still goes to the unsolvable page
                                    // when the solver reports it cannot solve it.
                                    Navigate( ProblemSolver.CanSolve ? PageID.SolvableProblemFoundPage : PageID.UnsolvableProblemFoundPage );
                                    break;
                                case ProblemLevel.UnsolvableProblem:
                                    Navigate( PageID.UnsolvableProblemFoundPage );
                                    break;
                                case ProblemLevel.UnverifiableProblem:
                                    Navigate( PageID.UnverifiableProblemFoundPage );
                                    break;
                            }
                        } );
                        break;
                    case ProblemSolverAPI.Response.Solve.Suspended:
                    // Any unlisted response is treated like Suspended and ends at the completion
                    // page.
                    default:
                        Navigate( PageID.CompletionPage );
                        break;
                }
            };
        }
    }
}
