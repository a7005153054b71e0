/*
 * Lists problems found beyond the one being handled, letting the user pick one to read its cause
 * and solution, open its FAQ page or open a contact page. Each show rebuilds the problem list and
 * selects the first entry. Selecting a problem re-evaluates whether its FAQ link exists, which
 * drives the FAQ button's visibility. The solved-problems dialog is offered through the window's
 * dialog callback.
 */
using GalaSoft.MvvmLight;
using Optional;
using Optional.Collections;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Model.FAQ;
using Ralvirix.ShowYou.Resource;
using static Ralvirix.ShowYou.Resource.ResourceManager;
using System.Collections.Generic;
using System.Linq;

namespace Ralvirix.ShowYou.ViewModel
{
    public class OtherProblemsPageViewModel : PageViewModel
    {
        public string Directions { get; } = Wording.OtherProblemsPageDirections;

        public string CauseLabel { get; } = Wording.OtherProblemsPageCause;

        public string SolutionLabel { get; } = Wording.LabelSolution;

        public string ContactMessage { get; } = Wording.ContactMessage;
        
        public IEnumerable<ProblemViewModel> Problems
        {
            get { return GetPropertyValue(Enumerable.Empty<ProblemViewModel>()); }
            private set { SetPropertyValue(value); }
        }

        public ProblemViewModel SelectedProblem
        {
            get { return GetPropertyValue(ProblemViewModel.NullObject); }
            set
            {
                // Set before the new value is stored; the property's own setter leaves it reading
                // false afterwards.
                IsChangedSelectedProblem = true;
                SetPropertyValue(value);
                FAQButton.Command.RaiseCanExecuteChanged();
                NeedFAQButton = FAQButton.Command.CanExecute(null);
            }
        }

        /// <summary>
        /// The setter writes the given value and then false, so after any set the property reads
        /// false again.
        /// </summary>
        public bool IsChangedSelectedProblem
        {
            get { return GetPropertyValue(false); }
            private set
            {
                SetPropertyValue(value);
                SetPropertyValue(false);
            }
        }

        public bool NeedFAQButton
        {
            get { return GetPropertyValue(false); }
            private set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Until the constructor assigns the real button, the getter yields a fresh placeholder
        /// that is never executable.
        /// </summary>
        public ButtonViewModel FAQButton
        {
            get { return GetPropertyValue(new ButtonViewModel(Wording.BrowseButtonLabelDetailedProcedure, () => { }, () => false)); }
            private set { SetPropertyValue(value); }
        }

        public bool NeedContactButton
        {
            get { return GetPropertyValue(false); }
            private set { SetPropertyValue(value); }
        }

        public ButtonViewModel ContactButton { get; }

        public ButtonViewModel AllSolvedProblemButton { get; }

        public bool NeedAllSolvedProblemButton
        {
            get { return GetPropertyValue(false); }
            private set { SetPropertyValue(value); }
        }

        public OtherProblemsPageViewModel(ProblemSolverAPI problemSolver) : base(problemSolver, PageID.OtherProblemsPage, Wording.OtherProblemsPageTitle, true)
        {
            // Reads SelectedProblem at click and check time, so it follows later selections; the
            // SelectedProblem setter re-raises its can-execute state.
            FAQButton = new ButtonViewModel(
                Wording.BrowseButtonLabelDetailedProcedure,
                () => SelectedProblem.FAQURL.MatchSome(url => Browser.Open(url)),
                () => SelectedProblem.FAQURL.HasValue
            );
            NeedFAQButton = FAQButton.Command.CanExecute(null);

            ContactButton = new ButtonViewModel(
                Wording.ContactButtonLabel,
                () => FAQURL.Get(FAQURL.ID.Other).MatchSome(url => Browser.Open(url)),
                () => FAQURL.Get(FAQURL.ID.Other).HasValue
            );
            // Computed once at construction; the contact FAQ link is not re-checked on later
            // shows.
            NeedContactButton = ContactButton.Command.CanExecute(null);

            AllSolvedProblemButton = new ButtonViewModel(
                Wording.ExploringAllSolvedProblemButton,
                () => ShowDialog(DialogID.SolvedProblemsDialog),
                () => true
            );

            AddShowImpl(() =>
            {
                // Materialized with ToList so the selection below and the bound view enumerate the
                // same instances.
                Problems = ProblemSolver.OtherProblems.Select(p => ProblemViewModel.Create(p)).ToList();
                // With no problems, no selection is made and the previous SelectedProblem stays in
                // place.
                Problems.FirstOrNone().MatchSome(problem => SelectedProblem = problem);
                // The list of solved problems is offered only when every problem found was solved.
                NeedAllSolvedProblemButton = ProblemSolver.CompletionReason == CompletionReason.DeleteAllProblems;
            });
        }
    }
}
