/*
 * Shared base for pages that show a problem and how the user can solve it. On each show it loads
 * the label, description and solution from the solver's current problem and clears the agreement
 * checkbox. Ticking the checkbox re-evaluates the verify button, which also needs a SolvableByUser
 * or Solved problem to be enabled. Verify either reruns the diagnosis or prepares first. The FAQ
 * button opens the problem's own FAQ link when it has one.
 */
namespace Ralvirix.ShowYou.ViewModel
{
	using Model = Ralvirix.ShowYou.Model;
	using Resource = Ralvirix.ShowYou.Resource;

	public abstract class DetailedSolutionPageViewModelBase : PageViewModel
	{
		public DetailedSolutionPageViewModelBase(Model::API.ProblemSolverAPI problemSolver, PageID id, string title, bool canClose)
			: base(problemSolver, id, title, canClose, true, true)
		{
			// With no problem info, ValueOr(false) keeps verify disabled whatever the checkbox
			// says.
			VerifyButton = new ButtonViewModel(Resource::ResourceManager.Wording.DetailedSolutionPageBaseVerifyButton, () => {
				// When print queues are already known the diagnosis runs again straight away to
				// confirm the fix; otherwise the preparing page runs first.
				Navigate(problemSolver.PrintQueues.HasValue ? PageID.DiagnosingPage : PageID.PreparingPage);
			}, () =>
				ProblemSolver.ProblemInfo.Map(p => 
					(p.ProblemLevel == Model::Type.ProblemLevel.SolvableByUser || p.ProblemLevel == Model::Type.ProblemLevel.Solved) &&
					IsAgreementCheckbox
				).ValueOr(false)
			);
			// FlatMap is used because the problem's FAQURL is itself optional; with no problem or
			// no URL nothing opens, and the command stays disabled.
			FAQButton = new ButtonViewModel(Resource::ResourceManager.Wording.BrowseButtonLabelDetailedProcedure, () => {
				ProblemSolver.ProblemInfo.FlatMap(p => p.FAQURL).MatchSome(url => Browser.Open(url));
			}, () => ProblemSolver.ProblemInfo.Map(p => p.FAQURL.HasValue).ValueOr(false));

			AddShowImpl(() => {
				ProblemLabel = Resource::ResourceManager.Wording.LabelProblemWithIndex(GetCurrentProblemIndex().ToString());
				// Cleared on every show so the user must agree again; the setter also refreshes
				// the verify button's enabled state.
				IsAgreementCheckbox = false;

				ProblemSolver.ProblemInfo.MatchSome(p => {
					SolutionContent = p.SolutionByUser;
					ProblemContent = p.Description;

					FAQButton.Command.RaiseCanExecuteChanged();
				});
				// Read after the refresh above so the button's visibility matches the current
				// problem's URL.
				NeedFAQButton = FAQButton.Command.CanExecute(null);
			});
		}

		public string ProblemLabel {
			get { return GetPropertyValue(string.Empty); }
			private set { SetPropertyValue(value); }
		}
		public string ProblemContent {
			get { return GetPropertyValue(string.Empty); }
			private set { SetPropertyValue(value); }
		}
		public string SolutionContent {
			get { return GetPropertyValue(string.Empty); }
			private set { SetPropertyValue(value); }
		}
		public string SolutionLabel { get; } = Resource::ResourceManager.Wording.LabelSolution;
		public bool NeedFAQButton {
			get { return GetPropertyValue(false); }
			private set { SetPropertyValue(value); }
		}
		public ButtonViewModel FAQButton {
			get { return GetPropertyValue(new ButtonViewModel(Resource::ResourceManager.Wording.BrowseButtonLabelDetailedProcedure, () => { }, () => false)); }
			private set { SetPropertyValue(value); }
		}
		public string IsAgreementDescription { get; } = Resource::ResourceManager.Wording.DetailedSolutionPageBaseCheckboxDescription;
		public bool IsAgreementCheckbox {
			get { return GetPropertyValue(false); }
			// VerifyButton is assigned in the constructor before any show action can set this
			// property, so the refresh always has a target.
			set {
				SetPropertyValue(value);
				VerifyButton.Command.RaiseCanExecuteChanged();
			}
		}
		public string IsAgreementLabel { get; } = Resource::ResourceManager.Wording.DetailedSolutionPageBaseCheckboxLabel;
		public ButtonViewModel VerifyButton { get; }
	}
}
