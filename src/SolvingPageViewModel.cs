/*
 * Runs the solving step of the page flow. When the page is shown, it displays the current
 * problem's solving status and starts the solve. When the solver reports a ResponseOfSolve value,
 * the page picks the next page from that result, the problem's level, CanSolve and whether print
 * queues are known.
 */
using System;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Model.Type;

namespace Ralvirix.ShowYou.ViewModel
{
    public class SolvingPageViewModel : ProcessingPageViewModel
    {
        public SolvingPageViewModel( ProblemSolverAPI problemSolver ) : base( problemSolver, PageID.SolvingPage, Resource.ResourceManager.Wording.SolvingPageTitle, string.Empty, false )
        {
            IsProgressBarIndeterminate = false;

            AddShowImpl( () =>
            {
                // Map followed by ValueOr gives an empty description when ProblemInfo holds no
                // problem.
                Description = ProblemSolver.ProblemInfo.Map(p => p.SolvingStatus).ValueOr( string.Empty );
                // Not awaited; the ResponseOfSolve receiver below runs when the solve step
                // ends.
                ProblemSolver.SolveAsync();
            } );
            // The handler is keyed by the ResponseOfSolve property name and reads that property's
            // current value each time it runs.
            ReceiveResponse( nameof( ProblemSolver.ResponseOfSolve ), () =>
            {
                switch ( ProblemSolver.ResponseOfSolve )
                {
                    case ProblemSolverAPI.Response.Solve.Succeeded:
                        // A success with a print queue value continues to diagnosis; with no value
                        // it goes to the preparing page.
                        Navigate( problemSolver.PrintQueues.HasValue ? PageID.DiagnosingPage : PageID.PreparingPage );
                        break;
                    case ProblemSolverAPI.Response.Solve.Failed:
                    case ProblemSolverAPI.Response.Solve.Cancelled:
                        // If ProblemInfo holds no value, MatchSome runs nothing and this handler
                        // navigates nowhere; the same holds for a level not listed below.
                        ProblemSolver.ProblemInfo.MatchSome( p =>
                        {
                            switch ( p.ProblemLevel )
                            {
                                case ProblemLevel.SolvableByUser:
                                    // A user-solvable level still depends on CanSolve: for
                                    // example, CanSolve false leads to the unsolvable page.
                                    Navigate( ProblemSolver.CanSolve ? PageID.SolvableProblemFoundPage : PageID.UnsolvableProblemFoundPage );
                                    break;
                                case ProblemLevel.UnsolvableByUser:
                                    Navigate( PageID.UnsolvableProblemFoundPage );
                                    break;
                                case ProblemLevel.Unidentified:
                                    Navigate( PageID.UnverifiableProblemFoundPage );
                                    break;
                            }
                        } );
                        break;
                    case ProblemSolverAPI.Response.Solve.Suspended:
                    // Suspended and any value not listed above end at the completion page.
                    default:
                        Navigate( PageID.CompletionPage );
                        break;
                }
            } );
        }
    }
}
