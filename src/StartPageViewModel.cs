/*
 * Backs the first page of the flow: it shows a prompt to start diagnosis and a tool description
 * with an empty subtitle, and its Diagnose button, always enabled, moves to the preparing page.
 */
using Ralvirix.ShowYou.Model.API;
using Wording = Ralvirix.ShowYou.Resource.ResourceManager.Wording;

namespace Ralvirix.ShowYou.ViewModel
{
    public class StartPageViewModel : PageViewModel
    {
        public string SubTitle { get; } = string.Empty;

        public string ToolDescription { get; } = Wording.StartPageToolDescription;

        public StartPageViewModel(ProblemSolverAPI problemSolver)
            : base(problemSolver, PageID.StartPage, Wording.MessagePromptingToStartDiagnosis, true, false, true)
        {
            DiagnoseButton = new ButtonViewModel(Wording.StartPageDiagnoseButtonLabel,
                                                 execute: () => Navigate(PageID.PreparingPage),
                                                 canExecute: () => true);
        }

        public ButtonViewModel DiagnoseButton { get; }
    }
}
