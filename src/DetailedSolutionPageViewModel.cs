/*
 * Detailed solution page: it keeps the agreement checkbox, verify and FAQ behaviour of the base
 * page and adds a button that always navigates back to the solvable-problem page.
 */
namespace Ralvirix.ShowYou.ViewModel
{
	using Model = Ralvirix.ShowYou.Model;
	using Resource = Ralvirix.ShowYou.Resource;


	public class DetailedSolutionPageViewModel : DetailedSolutionPageViewModelBase
	{
		public DetailedSolutionPageViewModel(Model::API.ProblemSolverAPI problemSolver)
			: base(problemSolver, PageID.DetailedSolutionPage, Resource::ResourceManager.Wording.DetailedSolutionPageTitle, true)
		{
			BackToSolvableProblemFoundPageButton = new ButtonViewModel(Resource::ResourceManager.Wording.DetailedSolutionPageBackToSolvableProblemFoundPageButton, () => Navigate(PageID.SolvableProblemFoundPage), () => true);
		}

		public ButtonViewModel BackToSolvableProblemFoundPageButton { get; }
	}
}
