/*
 * Diagnosing page: each show starts the solver's asynchronous diagnosis, and a handler for
 * ResponseOfDiagnose maps the response to the next page. Found problems are routed by their level
 * and by whether the solver can fix them itself. A request for IP confirmation, a primary problem
 * to fix, and the remaining outcomes each lead to their own page.
 */
namespace Ralvirix.ShowYou.ViewModel
{
	using System;

	using Model = Ralvirix.ShowYou.Model;
	using Resource = Ralvirix.ShowYou.Resource;


	public class DiagnosingPageViewModel : ProcessingPageViewModel
	{
		public DiagnosingPageViewModel(Model::API.ProblemSolverAPI problemSolver)
			: base(problemSolver, PageID.DiagnosingPage, Resource::ResourceManager.Wording.MessageDiagnosing, Resource::ResourceManager.Wording.MessageGettingPrinterInformation, true)
		{
			AddShowImpl(() => ProblemSolver.DiagnoseAsync());
			ReceiveResponse(nameof(ProblemSolver.ResponseOfDiagnose), () => {
				switch (ProblemSolver.ResponseOfDiagnose) {
					case Model::API.ProblemSolverAPI.Response.Diagnose.DiscoveredAllProblems:
						// Without problem info, or with a level not listed here such as Solved, no
						// navigation happens and the page stays as it is.
						ProblemSolver.ProblemInfo.MatchSome(p => {
							switch (p.ProblemLevel) {
								case Model::Type.ProblemLevel.SolvableByUser:
									// When the solver cannot act by itself, the user carries out the
									// fix and confirms it on the detailed solution page.
									Navigate(ProblemSolver.CanSolve ? PageID.SolvableProblemFoundPage : PageID.DetailedSolutionPage);
									break;
								case Model::Type.ProblemLevel.UnsolvableByUser:
									Navigate(PageID.UnsolvableProblemFoundPage);
									break;
								case Model::Type.ProblemLevel.Unidentified:
									Navigate(PageID.UnverifiableProblemFoundPage);
									break;
							}
						});
						break;
					case Model::API.ProblemSolverAPI.Response.Diagnose.IPAddressConfirmationIsRequired:
						Navigate(PageID.IPAddressConfirmationPage);
						break;
					case Model::API.ProblemSolverAPI.Response.Diagnose.NoPrintQueues:
					case Model::API.ProblemSolverAPI.Response.Diagnose.NotRalvirixProducts:
						Navigate(PageID.CompletionPage);
						break;
					case Model::API.ProblemSolverAPI.Response.Diagnose.DiagnosedSolvablePrimaryDetectedProblem:
						Navigate(PageID.PreparingPage);
						break;
					// Cancellation and any response not listed end on the completion page, as the
					// print-queue and product cases do.
					case Model::API.ProblemSolverAPI.Response.Diagnose.DiagnosisCancelled:
					default:
						Navigate(PageID.CompletionPage);
						break;
				}
			});
		}
	}
}
