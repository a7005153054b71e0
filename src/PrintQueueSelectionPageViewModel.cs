/*
 * Backs the page where the user picks a print queue to diagnose. The show callback builds an
 * ordered list of entries from the solver's queues and preselects the first; the Diagnose button
 * hands the chosen queue to the solver and moves on only if the solver then holds a target queue.
 */
using System.Collections.Generic;
using System.Linq;
using Optional;
using Optional.Collections;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Model.Type;
using Wording = Ralvirix.ShowYou.Resource.ResourceManager.Wording;

namespace Ralvirix.ShowYou.ViewModel
{
    public class PrintQueueSelectionPageViewModel : PageViewModel
    {
        public string PrintQueueNamesDescription { get; } = Wording.PrintQueueSelectionPageDescription;

        public PrintQueueSelectionPageViewModel(ProblemSolverAPI problemSolver)
            : base(problemSolver, PageID.PrintQueueSelectionPage, Wording.PrintQueueSelectionPageTitle, true, false, true)
        {
            PrintQueueNamesLabel = Wording.PrintQueueSelectionPagePrintQueueNamesLabel;
            // Enabled only while a real entry is selected, compared by reference against
            // NullObject; the action does nothing if the selected entry carries no queue.
            DiagnoseButton = new ButtonViewModel(Wording.PrintQueueSelectionPageDiagnoseButtonLabel, execute: () => SelectedPrintQueueName.Entity.MatchSome(printQueue => SpecifyTargetPrintQueue(printQueue)), canExecute: () => (SelectedPrintQueueName != PrintQueueNameViewModel.NullObject));
            AddShowImpl(() =>
            {
                // OrderBy is stable, so each later sort keeps the earlier order within ties: the
                // command-line queue comes first, then the default printer, then the rest by name.
                // Example: B (default), A, C with command-line name C give C, B, A. With no queues
                // the list is empty.
                PrintQueueNames
                    = ProblemSolver.PrintQueues
                        .Map(queues => queues.OrderBy(q => q.Name).OrderBy(q => (!q.IsDefaultPrinter)))
                        .Map(queues => CommandLineArguments.PrintQueueName.Match(printQueueName => queues.OrderBy(q => (q.Name != printQueueName)), () => queues))
                        .Map(queues => queues.Select(queue => PrintQueueNameViewModel.Create(queue)))
                        .ValueOr(Enumerable.Empty<PrintQueueNameViewModel>()).ToList();
                PrintQueueNames.FirstOrNone()
                    .MatchSome(n => SelectedPrintQueueName = n);
            });
        }

        public string PrintQueueNamesLabel { get; }

        public IEnumerable<PrintQueueNameViewModel> PrintQueueNames
        {
            get { return GetPropertyValue(Enumerable.Empty<PrintQueueNameViewModel>()); }
            private set { SetPropertyValue(value); }
        }

        public PrintQueueNameViewModel SelectedPrintQueueName
        {
            get { return GetPropertyValue(PrintQueueNameViewModel.NullObject); }
            set
            {
                SetPropertyValue(value);
                // Raised on every set so the Diagnose button re-reads its canExecute after the
                // selection changes.
                DiagnoseButton.Command.RaiseCanExecuteChanged();
            }
        }

        public ButtonViewModel DiagnoseButton { get; }

        public void SpecifyTargetPrintQueue(PrintQueueInfo printQueue)
        {
            ProblemSolver.SpecifyTargetPrintQueue(printQueue);
            if (ProblemSolver.TargetPrintQueue.HasValue)
                Navigate(PageID.DiagnosingPage);
        }
    }
}
