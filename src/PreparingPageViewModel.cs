/*
 * Shows a progress page while print queues are enumerated, then chooses the next page from the
 * result. Each show starts the asynchronous enumeration. The solver's
 * ResponseOfEnumeratePrintQueues change is handled on the UI thread through the base class's
 * response receiver.
 */
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Resource;
using static Ralvirix.ShowYou.Resource.ResourceManager;
using Ralvirix.ShowYou.Model.Type;

namespace Ralvirix.ShowYou.ViewModel
{
    public class PreparingPageViewModel : ProcessingPageViewModel
    {
        public PreparingPageViewModel(ProblemSolverAPI problemSolver) : 
            base(problemSolver, PageID.PreparingPage, Wording.PreparingPageTitle, Wording.MessageGettingSystemInformation, true)
        {
            AddShowImpl(() => ProblemSolver.EnumeratePrintQueuesAsync());

            ReceiveResponse("ResponseOfEnumeratePrintQueues", () =>
            {
                // Success leads to queue selection and Finish routes by problem level; any other
                // response goes to the completion page.
                switch (ProblemSolver.ResponseOfEnumeratePrintQueues)
                {
                    case ProblemSolverAPI.Response.EnumeratePrintQueues.Success:
                        Navigate(PageID.PrintQueueSelectionPage);
                        break;
                    case ProblemSolverAPI.Response.EnumeratePrintQueues.Finish:
                        // Without problem info, a Finish response leaves this page showing;
                        // problem levels not listed below do the same.
                        ProblemSolver.ProblemInfo.MatchSome(p =>
                        {
                            switch (p.ProblemLevel)
                            {
                                case ProblemLevel.SolvableByUser:
                                    // A user-solvable problem goes to diagnosis when the solver
                                    // can solve it, otherwise to the page where the user supplies
                                    // a new IP address.
                                    Navigate(ProblemSolver.CanSolve ? PageID.DiagnosingPage : PageID.IPAddressSpecificationPage);
                                    break;
                                case ProblemLevel.UnsolvableByUser:
                                    Navigate(PageID.UnsolvableProblemFoundPage);
                                    break;
                                case ProblemLevel.Unidentified:
                                    Navigate(PageID.UnverifiableProblemFoundPage);
                                    break;
                            }
                        });
                        break;
                    default:
                        Navigate(PageID.CompletionPage);
                        break;
                }
            });
        }
    }
}
