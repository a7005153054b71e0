using System.Collections.Generic;
using System.Linq;
using Optional;

namespace Ralvirix.ShowYou.Model.Type
{
    /// <summary>
    /// A problem found by the diagnosis, or one of the common problems it cannot detect.
    /// </summary>
    public class ProblemInfo
    {
        public ProblemLevel ProblemLevel { get; internal set; }

        public string Description { get; internal set; } = string.Empty;

        public string SolutionByUser { get; internal set; } = string.Empty;

        /// <summary>
        /// Empty when the tool has no fix for the problem.
        /// </summary>
        public string SolutionByTool { get; internal set; } = string.Empty;

        public string SolvingStatus { get; internal set; } = string.Empty;

        public Option<string> FAQURL { get; internal set; } = Option.None<string>();

        public bool IsRequiredToSpecifyIPAddressForSolve { get; internal set; }

        public IEnumerable<PrinterInfo> AvailablePrinters { get; internal set; } = Enumerable.Empty<PrinterInfo>();
    }
}
