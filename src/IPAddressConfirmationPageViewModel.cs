/*
 * IP confirmation page: it shows the solver's current port IP address and asks whether it is
 * right. Yes or No passes the answer to the solver, and the page then navigates by the problem
 * level the solver now reports. The FAQ button opens a fixed FAQ entry when that URL exists.
 */
namespace Ralvirix.ShowYou.ViewModel
{
	using Model = Ralvirix.ShowYou.Model;
	using Resource = Ralvirix.ShowYou.Resource;

	public class IPAddressConfirmationPageViewModel : PageViewModel
	{
		public IPAddressConfirmationPageViewModel(Model::API.ProblemSolverAPI problemSolver)
			: base(problemSolver, PageID.IPAddressConfirmationPage, Resource::ResourceManager.Wording.IPAddressConfirmationPageTitle, true, true, true)
		{
			FAQButton = new ButtonViewModel(Resource::ResourceManager.Wording.IPAddressConfirmationButtonLabel, () => {
				Model::FAQ.FAQURL.Get(Model::FAQ.FAQURL.ID.PrinterDoesNotIdentifiedCorrectlyOnPC).MatchSome(url => Browser.Open(url));
			}, () => Model::FAQ.FAQURL.Get(Model::FAQ.FAQURL.ID.PrinterDoesNotIdentifiedCorrectlyOnPC).HasValue);
			// Computed once at construction, not on each show.
			NeedFAQButton = FAQButton.Command.CanExecute(null);
			YesButton = new ButtonViewModel(Resource::ResourceManager.Wording.IPAddressConfirmationPageYesButton, () => SetIsIPAddressCorrect(true), () => true);
			NoButton = new ButtonViewModel(Resource::ResourceManager.Wording.IPAddressConfirmationPageNoButton, () => SetIsIPAddressCorrect(false), ()=>true);

			AddShowImpl(() => {
				// Shows empty text when the solver has no current port IP address.
				IPAddress = ProblemSolver.CurrentPortIPAddress.Map(ip => ip.ToString()).ValueOr(string.Empty);
			});
		}

		void SetIsIPAddressCorrect(bool value)
		{
			ProblemSolver.SetIsIPAddressCorrect(value);
			// Unlike the diagnosing page, SolvableByUser always goes to the solvable-problem page
			// without checking CanSolve; a Solved level or missing problem info leaves the page in
			// place.
			ProblemSolver.ProblemInfo.MatchSome(p => {
				switch (p.ProblemLevel) {
					case Model::Type.ProblemLevel.SolvableByUser:
						Navigate(PageID.SolvableProblemFoundPage);
						break;
					case Model::Type.ProblemLevel.UnsolvableByUser:
						Navigate(PageID.UnsolvableProblemFoundPage);
						break;
					case Model::Type.ProblemLevel.Unidentified:
						Navigate(PageID.UnverifiableProblemFoundPage);
						break;
				}
			});
		}

		public string IPAddressLabel { get; } = Resource::ResourceManager.Wording.IPAddressConfirmationPageIPAddressLabel;

		public string IPAddress {
			get { return GetPropertyValue(string.Empty); }
			set { SetPropertyValue(value); }
		}
		public bool NeedFAQButton {
			get { return GetPropertyValue(false); }
			private set { SetPropertyValue(value); }
		}
		public ButtonViewModel FAQButton { get; }
		public ButtonViewModel YesButton { get; }
		public ButtonViewModel NoButton { get; }
	}
}
