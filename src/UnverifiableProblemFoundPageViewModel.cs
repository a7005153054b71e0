/*
 * Backs the page for a problem that cannot be verified: the title stays the operate prompt, and
 * the show callback sets the subtitle to the problem-found message with the current index and the
 * message to a prompt to close.
 */
using Ralvirix.ShowYou.Model.API;
using Wording = Ralvirix.ShowYou.Resource.ResourceManager.Wording;

namespace Ralvirix.ShowYou.ViewModel
{
    public class UnverifiableProblemFoundPageViewModel : DetailedSolutionPageViewModelBase
    {
        public UnverifiableProblemFoundPageViewModel(ProblemSolverAPI problemSolver)
            : base(problemSolver, PageID.UnverifiableProblemFoundPage, Wording.MessagePromptingToOperate, true)
        {
            AddShowImpl(() =>
                {
                    SubTitle = Wording.MessageProblemFound(GetCurrentProblemIndex().ToString());
                    Message = Wording.MessagePromptingToClose;
                });
        }

        public string SubTitle
        {
            get { return GetPropertyValue(string.Empty); }
            protected set { SetPropertyValue(value); }
        }

        public string Message
        {
            get { return GetPropertyValue(string.Empty); }
            protected set { SetPropertyValue(value); }
        }
    }
}
