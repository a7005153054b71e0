/*
 * Builds the final page's text and buttons from the solver's completion reason. The three buttons
 * are created once in the constructor. Each time the page is shown, the registered action picks
 * the title, summary, detail and button visibility for the current reason. The texts and flags go
 * through the base class's property store, so the view sees them change on every show.
 */
namespace Ralvirix.ShowYou.ViewModel
{
	using Model = Ralvirix.ShowYou.Model;
	using Resource = Ralvirix.ShowYou.Resource;


	public class CompletionPageViewModel : PageViewModel
	{
		public CompletionPageViewModel(Model::API.ProblemSolverAPI problemSolver)
			: base(problemSolver, PageID.CompletionPage, string.Empty, true, true, true)
		{
			// Always enabled; it navigates to the other-problems page, and the next button always
			// opens the solved-problems dialog.
			ProblemUnsolvedButton = new ButtonViewModel(Resource::ResourceManager.Wording.ExploringPossibilityButtonLabel, () => Navigate(PageID.OtherProblemsPage), () => true);
			AllSolvedProblemButton = new ButtonViewModel(Resource::ResourceManager.Wording.ExploringAllSolvedProblemButton, () => ShowDialog(DialogID.SolvedProblemsDialog), () => true);
			// Enabled only when a contact URL is configured; the same check decides the button's
			// visibility for the driver and print-queue reasons below.
			ContactButton = new ButtonViewModel(Resource::ResourceManager.Wording.ContactButtonLabel, () => {
				Model::FAQ.FAQURL.Get(Model::FAQ.FAQURL.ID.ContactUs).MatchSome(url => Browser.Open(url));
			}, () => Model::FAQ.FAQURL.Get(Model::FAQ.FAQURL.ID.ContactUs).HasValue);

			// Runs on every show, so the reason is read fresh each time; for example,
			// NoSolvableProblems gives the not-found title, an empty hidden summary and only the
			// button to the other-problems page.
			AddShowImpl(() => {
				switch (ProblemSolver.CompletionReason) {
					case Model::API.CompletionReason.DeleteAllProblems:
						Title = Resource::ResourceManager.Wording.MessageProblemSolved;
						MessageSummary = Resource::ResourceManager.Wording.MessagePromptingToPrint;
						Detail = Resource::ResourceManager.Wording.MessagePromptingToPrintDetail;
						NeedMessageSummary = true;
						NeedProblemUnsolvedButton = true;
						NeedAllSolvedProblemButton = true;
						NeedContactButton = false;
						break;
					case Model::API.CompletionReason.NoSolvableProblems:
						Title = Resource::ResourceManager.Wording.MessageProblemNotFound;
						MessageSummary = string.Empty;
						Detail = Resource::ResourceManager.Wording.MessagePromptingToPrintDetail;
						NeedMessageSummary = false;
						NeedProblemUnsolvedButton = true;
						NeedAllSolvedProblemButton = false;
						NeedContactButton = false;
						break;
					case Model::API.CompletionReason.NotRalvirixProducts:
						Title = Resource::ResourceManager.Wording.MessageNotRalvirixProducts;
						MessageSummary = string.Empty;
						Detail = Resource::ResourceManager.Wording.MessageNotRalvirixProductsAdditionalExplanation;
						NeedMessageSummary = false;
						NeedProblemUnsolvedButton = false;
						NeedAllSolvedProblemButton = false;
						NeedContactButton = false;
						break;
					case Model::API.CompletionReason.UnsupportedDriver:
						Title = Resource::ResourceManager.Wording.MessageUnsupportedDriver;
						MessageSummary = string.Empty;
						Detail = Resource::ResourceManager.Wording.MessageUnsupportedDriverAdditionalExplanation;
						NeedMessageSummary = false;
						NeedProblemUnsolvedButton = false;
						NeedAllSolvedProblemButton = false;
						// Shown only when the contact command can run, that is, when a contact URL
						// exists; otherwise none of the three buttons is visible for this reason.
						NeedContactButton = ContactButton.Command.CanExecute(null);
						break;
					case Model::API.CompletionReason.NoPrintQueues:
						Title = Resource::ResourceManager.Wording.MessageNoPrintQueues;
						MessageSummary = string.Empty;
						Detail = Resource::ResourceManager.Wording.MessageNoPrintQueuesAdditionalExplanation;
						NeedMessageSummary = false;
						NeedProblemUnsolvedButton = false;
						NeedAllSolvedProblemButton = false;
						NeedContactButton = ContactButton.Command.CanExecute(null);
						break;
					case Model::API.CompletionReason.UnknownError:
					// UnknownError and any reason not listed above fall through to the same
					// generic error text, with every button hidden.
					default:
						Title = Resource::ResourceManager.Wording.MessageUnknownError;
						MessageSummary = string.Empty;
						Detail = Resource::ResourceManager.Wording.UnknownErrorSolutionDetail;
						NeedMessageSummary = false;
						NeedProblemUnsolvedButton = false;
						NeedAllSolvedProblemButton = false;
						NeedContactButton = false;
						break;
				}
			});
		}

		/// <summary>
		/// These setters are private, so only the show action changes them; the values are held in
		/// the base class's property store.
		/// </summary>
		public string MessageSummary {
			get { return GetPropertyValue(string.Empty); }
			private set { SetPropertyValue(value); }
		}
		public bool NeedMessageSummary {
			get { return GetPropertyValue(false); }
			private set { SetPropertyValue(value); }
		}
		public string Detail {
			get { return GetPropertyValue(string.Empty); }
			private set { SetPropertyValue(value); }
		}
		public ButtonViewModel ProblemUnsolvedButton { get; }
		public bool NeedProblemUnsolvedButton {
			get { return GetPropertyValue(false); }
			private set { SetPropertyValue(value); }
		}
		public ButtonViewModel AllSolvedProblemButton { get; }
		public bool NeedAllSolvedProblemButton {
			get { return GetPropertyValue(false); }
			private set { SetPropertyValue(value); }
		}
		public ButtonViewModel ContactButton { get; }
		public bool NeedContactButton {
			get { return GetPropertyValue(false); }
			private set { SetPropertyValue(value); }
		}
	}
}
