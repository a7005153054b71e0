/*
 * Shows a message dialog listing each solved problem's description and changes.
 */
using System.Linq;
using Ralvirix.ShowYou.Model.API;

namespace Ralvirix.ShowYou.ViewModel
{
    public class SolvedProblemsDialogViewModel : MessageDialogViewModel
    {
        public SolvedProblemsDialogViewModel(ProblemSolverAPI problemSolver)
            : base(problemSolver, DialogID.SolvedProblemsDialog, Resource.ResourceManager.Wording.SolvedProblemsDialogTitle)
        {
            // The message is rebuilt in the show callback from the solver's list with a blank line
            // between entries; an empty list gives an empty message.
            AddShowImpl(() =>
                Message = string.Join(Resource.ResourceManager.Wording.NewLine + Resource.ResourceManager.Wording.NewLine,
                            ProblemSolver.SolvedProblems.Select(problem => Resource.ResourceManager.Wording.SolvedProblemInfo(problem.Description, problem.Changes))
                                         .ToArray()));
        }
    }
}
