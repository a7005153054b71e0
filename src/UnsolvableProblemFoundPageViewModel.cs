/*
 * Backs the page for a problem the tool cannot fix itself, reusing the detailed solution base. The
 * show callback sets title and subtitle from the solver's unsolved detail and decides whether the
 * contact area and the contact button appear; the button opens the Requests FAQ link in a browser.
 */
using System.Collections.Generic;
using Optional;
using Optional.Collections;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Model.FAQ;
using Ralvirix.ShowYou.Model.Type;
using Wording = Ralvirix.ShowYou.Resource.ResourceManager.Wording;

namespace Ralvirix.ShowYou.ViewModel
{
    public class UnsolvableProblemFoundPageViewModel : DetailedSolutionPageViewModelBase
    {
        public string ContactMessage { get; } = Wording.ContactMessage;

        public UnsolvableProblemFoundPageViewModel(ProblemSolverAPI problemSolver)
            : base(problemSolver, PageID.UnsolvableProblemFoundPage, Wording.UnsolvableProblemFoundPageTitle, true)
        {
            // Action and enabled check both look up the Requests link, so the button is disabled
            // whenever FAQURL.Get returns none.
            ContactButton = new ButtonViewModel(Wording.ContactButtonLabel,
                                                execute: () => FAQURL.Get(FAQURL.ID.Requests).MatchSome(url => Browser.Open(url)),
                                                canExecute: () => FAQURL.Get(FAQURL.ID.Requests).HasValue);
            AddShowImpl(() =>
                {
                    // Only a failed user attempt switches the title to the operate-again prompt.
                    Title = ProblemSolver.UnsolvedDetail.Map(d => d == UnsolvedDetail.FailedToSolveByUser).ValueOr(false) ? Wording.MessagePromptingToOperateAgain : Wording.MessagePromptingToOperate;
                    // All three unsolved details have a subtitle here, unlike the solvable page;
                    // with no detail the problem-found message with the current index is used.
                    SubTitle = ProblemSolver.UnsolvedDetail.FlatMap(d => (new Dictionary<UnsolvedDetail, string>
                        {
                            {UnsolvedDetail.FailedToSolveByTool, Wording.MessageProblemUnsolvedFailedToSolveByTool},
                            {UnsolvedDetail.CanceledToSolveByTool, Wording.MessageProblemUnsolvedCanceledToSolveByTool},
                            {UnsolvedDetail.FailedToSolveByUser, Wording.MessageProblemUnsolvedFailedToSolveByUser}
                        }).GetValueOrNone(d)).ValueOr(Wording.MessageProblemFound(GetCurrentProblemIndex().ToString()));

                    // Contact is offered only after some fix attempt left the problem unsolved.
                    IsContactVisible = ProblemSolver.UnsolvedDetail.HasValue;
                    // Evaluated once per show, so the button's visibility follows whether a
                    // Requests link exists at that moment.
                    NeedContactButton = ContactButton.Command.CanExecute(null);
                });
        }

        public string SubTitle
        {
            get { return GetPropertyValue(string.Empty); }
            protected set { SetPropertyValue(value); }
        }

        public bool IsContactVisible
        {
            get { return GetPropertyValue(false); }
            protected set { SetPropertyValue(value); }
        }

        public bool NeedContactButton
        {
            get { return GetPropertyValue(false); }
            private set { SetPropertyValue(value); }
        }

        public ButtonViewModel ContactButton { get; }
    }
}
