/*
 * Carries one problem's description, the user's own steps to solve it and an optional FAQ link for
 * display; Create copies them from a ProblemInfo, and NullObject holds empty strings and no link
 * for when no problem is shown.
 */
using Optional;
using Ralvirix.ShowYou.Model.Type;

namespace Ralvirix.ShowYou.ViewModel
{
    public class ProblemViewModel
    {
        internal static ProblemViewModel Create(ProblemInfo problem)
            => new ProblemViewModel(problem.Description, problem.SolutionByUser, problem.FAQURL);

        public static readonly ProblemViewModel NullObject = new ProblemViewModel(string.Empty, string.Empty, Option.None<string>());

        private ProblemViewModel(string description, string solutionByUser, Option<string> faqURL)
        {
            Description = description;
            SolutionByUser = solutionByUser;
            FAQURL = faqURL;
        }

        public string Description { get; }

        public string SolutionByUser { get; }

        public Option<string> FAQURL { get; }
    }
}
