/*
 * Backs the page shown when the tool has found a problem it can fix. Its show callback picks title
 * and subtitle from the solver's unsolved detail, shows the UAC hint only after a canceled tool
 * fix, and copies the current problem's description and tool solution. Solve leads to IP address
 * entry or straight to solving, as the problem requires; Verify opens the detailed solution page.
 */
using System.Collections.Generic;
using Optional.Collections;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Model.Type;
using Wording = Ralvirix.ShowYou.Resource.ResourceManager.Wording;

namespace Ralvirix.ShowYou.ViewModel
{
    public class SolvableProblemFoundPageViewModel : PageViewModel
    {
        public string UACDirection { get; } = Wording.UACDirection;

        public string SolutionLabel { get; } = Wording.SolvableProblemFoundPageSolutionLabel;

        public SolvableProblemFoundPageViewModel(ProblemSolverAPI problemSolver)
            : base(problemSolver, PageID.SolvableProblemFoundPage, Wording.SolvableProblemFoundPageTitle, true, true, true)
        {
            // Does nothing when the solver holds no current problem; otherwise
            // IsRequiredToSpecifyIPAddressForSolve sends the user to IP address specification
            // first, else directly to the solving page.
            SolveButton = new ButtonViewModel(Wording.SolvableProblemFoundPageSolveButton,
                                              execute: () => ProblemSolver.ProblemInfo.MatchSome(p => Navigate(p.IsRequiredToSpecifyIPAddressForSolve ? PageID.IPAddressSpecificationPage : PageID.SolvingPage)),
                                              canExecute: () => true);
            VerifyButton = new ButtonViewModel(Wording.SolvableProblemFoundPageVerifyButton,
                                               execute: () => Navigate(PageID.DetailedSolutionPage),
                                               canExecute: () => true);
            AddShowImpl(() =>
                {
                    // Only an earlier cancel of the tool's fix switches the title to the UAC
                    // elevation prompt; any other detail, or none, keeps the normal page title.
                    Title = (ProblemSolver.UnsolvedDetail.Map(d => (d == UnsolvedDetail.CanceledToSolveByTool)).ValueOr(false) ? Wording.MessagePromptingUACElevation
                                                                                                                              : Wording.SolvableProblemFoundPageTitle);
                    // Only CanceledToSolveByTool and FailedToSolveByUser have their own subtitle
                    // here; any other detail, or no detail, falls back to the problem-found
                    // message built from the current problem index.
                    SubTitle = ProblemSolver.UnsolvedDetail.FlatMap(d => (new Dictionary<UnsolvedDetail, string>
                            {
                                {UnsolvedDetail.CanceledToSolveByTool, Wording.MessageProblemUnsolvedCanceledToSolveByTool},
                                {UnsolvedDetail.FailedToSolveByUser, Wording.MessageProblemUnsolvedFailedToSolveByUser},
                            }).GetValueOrNone(d)).ValueOr(Wording.MessageProblemFound(GetCurrentProblemIndex().ToString()));
                    // Same condition as the title, so the UAC direction appears exactly when the
                    // elevation prompt is the title.
                    IsUACDirectionVisible = ProblemSolver.UnsolvedDetail.Map(d => (d == UnsolvedDetail.CanceledToSolveByTool)).ValueOr(false);
                    ProblemLabel = Wording.LabelProblemWithIndex(GetCurrentProblemIndex().ToString());
                    // Left unchanged when the solver has no current problem, so earlier content
                    // stays.
                    ProblemSolver.ProblemInfo.MatchSome(p =>
                        {
                            ProblemContent = p.Description;
                            SolutionContent = p.SolutionByTool;
                        });
                });
        }

        public string SubTitle
        {
            get { return GetPropertyValue(string.Empty); }
            protected set { SetPropertyValue(value); }
        }

        public bool IsUACDirectionVisible
        {
            get { return GetPropertyValue(false); }
            protected set { SetPropertyValue(value); }
        }

        public string ProblemLabel
        {
            get { return GetPropertyValue(string.Empty); }
            private set { SetPropertyValue(value); }
        }

        public string ProblemContent
        {
            get { return GetPropertyValue(string.Empty); }
            private set { SetPropertyValue(value); }
        }

        public string SolutionContent
        {
            get { return GetPropertyValue(string.Empty); }
            private set { SetPropertyValue(value); }
        }

        public ButtonViewModel SolveButton { get; }

        public ButtonViewModel VerifyButton { get; }
    }
}
