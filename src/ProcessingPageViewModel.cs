/*
 * Base for pages shown while work is in progress: it adds a description text, set at construction
 * and changeable by subclasses, and a progress bar mode flag whose getter passes true as its
 * default.
 */
using Ralvirix.ShowYou.Model.API;

namespace Ralvirix.ShowYou.ViewModel
{
    public class ProcessingPageViewModel : PageViewModel
    {
        public ProcessingPageViewModel(ProblemSolverAPI problemSolver, PageID id, string title, string description, bool canClose)
            : base(problemSolver, id, title, canClose, false, false)
        {
            Description = description;
        }

        public string Description
        {
            get { return GetPropertyValue(string.Empty); }
            protected set { SetPropertyValue(value); }
        }

        public bool IsProgressBarIndeterminate
        {
            get { return GetPropertyValue(true); }
            protected set { SetPropertyValue(value); }
        }
    }
}
