/*
 * Runs a printer troubleshooting wizard against a print system. EnumeratePrintQueuesAsync lists
 * the queues, the caller picks one with SpecifyTargetPrintQueue, DiagnoseAsync compares that
 * queue's driver and port address with the printers found on the network, and SolveAsync points
 * the port at a new address. Each step runs on a pool thread, stores its outcome in a Response
 * property and raises PropertyChanged with that property's name; the returned task carries no
 * result. Between diagnoses, Discover tracks the current problem and moves each one that
 * disappears into the history and the solved list, together with the change that fixed it. Reset
 * clears all this state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Optional;
using Optional.Collections;
using Optional.Unsafe;
using Ralvirix.ShowYou.Model.FAQ;
using Ralvirix.ShowYou.Model.Type;
using Stubs;
using Detail = Ralvirix.ShowYou.Model.Type.UnsolvedDetail;
using Info = Ralvirix.ShowYou.Model.Type.ProblemInfo;
using Wording = Ralvirix.ShowYou.Resource.ResourceManager.Wording;

namespace Ralvirix.ShowYou.Model.API
{
    /// <summary>
    /// Finds why the target print queue does not print and fixes what it can, through the print
    /// system. Each asynchronous step ends by setting its response and raising PropertyChanged for it.
    /// </summary>
    public class ProblemSolverAPI : INotifyPropertyChanged
    {
        public static class Response
        {
            public enum EnumeratePrintQueues
            {
                /// <summary>
                /// Returned when the print system lists at least one queue.
                /// </summary>
                Success,
                Finish,
                /// <summary>
                /// Returned, with CompletionReason.NoPrintQueues, when the list is empty.
                /// </summary>
                NoPrintQueues,
                /// <summary>
                /// Set by RunStep when enumeration throws.
                /// </summary>
                Failed,
            }

            public enum Diagnose
            {
                /// <summary>
                /// Returned when a printer of the queue's model answers elsewhere, or another
                /// printer answers at the port; the problem is already in ProblemInfo.
                /// </summary>
                DiscoveredAllProblems,
                /// <summary>
                /// Returned when no printer answers at the port address and none has the queue's
                /// model; no problem is recorded until SetIsIPAddressCorrect is called.
                /// </summary>
                IPAddressConfirmationIsRequired,
                /// <summary>
                /// Returned when the target's name is no longer among the print system's queues.
                /// </summary>
                NoPrintQueues,
                NotRalvirixProducts,
                UnsupportedDriver,
                /// <summary>
                /// Returned when a printer of the queue's model answers at the port address.
                /// </summary>
                NoProblemsFound,
                DiagnosedSolvablePrimaryDetectedProblem,
                /// <summary>
                /// Set by RunStep when the diagnosis throws, for example when no target queue was
                /// specified or a found printer's address does not parse.
                /// </summary>
                DiagnosisCancelled,
            }

            public enum Solve
            {
                /// <summary>
                /// Succeeded when SetPort reports Done, Cancelled when it reports Cancelled, and
                /// Failed for any other outcome.
                /// </summary>
                Succeeded,
                Failed,
                Cancelled,
                /// <summary>
                /// Set by RunStep when Solve throws, for example when no new address was chosen.
                /// </summary>
                Suspended,
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private readonly PrintSystem printSystem;
        /// <summary>
        /// Problems that a later Discover found gone, oldest first; its entries pair with
        /// solvedProblems.
        /// </summary>
        private List<Info> problemHistory;
        private List<SolvedProblem> solvedProblems;
        /// <summary>
        /// Printers found by the latest diagnosis; WrongPortAddress offers them as choices.
        /// </summary>
        private IList<PrinterInfo> networkPrinters;
        /// <summary>
        /// Set by Discover or SpecifyNewIPAddress; read only by Solve.
        /// </summary>
        private Option<IPAddress> newIPAddress;
        // What the tool changed to solve the current problem; None when the user solved it.
        private Option<string> changes;

        public ProblemSolverAPI(PrintSystem printSystem)
        {
            this.printSystem = printSystem;
            // Constructed and reset instances start from the same state.
            Reset();
        }

        public Option<IEnumerable<PrintQueueInfo>> PrintQueues { get; private set; }

        public Option<PrintQueueInfo> TargetPrintQueue { get; private set; }

        public Option<IPAddress> CurrentPortIPAddress { get; private set; }

        public Option<Info> ProblemInfo { get; private set; }

        public Option<Detail> UnsolvedDetail { get; private set; }

        public IReadOnlyList<Info> ProblemHistory => problemHistory;

        public IEnumerable<SolvedProblem> SolvedProblems => solvedProblems;

        public CompletionReason CompletionReason { get; private set; }

        public Response.EnumeratePrintQueues ResponseOfEnumeratePrintQueues { get; private set; }

        public Response.Diagnose ResponseOfDiagnose { get; private set; }

        public Response.Solve ResponseOfSolve { get; private set; }

        /// <summary>
        /// For example, a changed-address problem can be solved by the tool after a cancellation,
        /// but not after a failure; it becomes solvable again once a Discover replaces
        /// UnsolvedDetail.
        /// </summary>
        public bool CanSolve
            => ProblemInfo.Exists(p => p.SolutionByTool.Length != 0) && !UnsolvedDetail.Contains(Detail.FailedToSolveByTool);

        /// <summary>
        /// Common problems that the diagnosis cannot detect.
        /// </summary>
        public IEnumerable<Info> OtherProblems => new[]
        {
            OtherProblem(Wording.OtherProblemPaperDescription, Wording.OtherProblemPaperSolution),
            OtherProblem(Wording.OtherProblemStuckJobDescription, Wording.OtherProblemStuckJobSolution),
            OtherProblem(Wording.OtherProblemOfflineDescription, Wording.OtherProblemOfflineSolution),
        };

        public void Reset()
        {
            PrintQueues = Option.None<IEnumerable<PrintQueueInfo>>();
            TargetPrintQueue = Option.None<PrintQueueInfo>();
            CurrentPortIPAddress = Option.None<IPAddress>();
            ProblemInfo = Option.None<Info>();
            UnsolvedDetail = Option.None<Detail>();
            problemHistory = new List<Info>();
            solvedProblems = new List<SolvedProblem>();
            networkPrinters = new List<PrinterInfo>();
            newIPAddress = Option.None<IPAddress>();
            changes = Option.None<string>();
            CompletionReason = CompletionReason.UnknownError;
            // default is each enum's first member, so until a step runs these read as Success,
            // DiscoveredAllProblems and Succeeded.
            ResponseOfEnumeratePrintQueues = default;
            ResponseOfDiagnose = default;
            ResponseOfSolve = default;
        }

        /// <summary>
        /// Each onError value is what a step reports when it throws.
        /// </summary>
        public Task EnumeratePrintQueuesAsync()
            => RunStep(EnumeratePrintQueues, Response.EnumeratePrintQueues.Failed, r => ResponseOfEnumeratePrintQueues = r, nameof(ResponseOfEnumeratePrintQueues));

        public Task DiagnoseAsync()
            => RunStep(Diagnose, Response.Diagnose.DiagnosisCancelled, r => ResponseOfDiagnose = r, nameof(ResponseOfDiagnose));

        public Task SolveAsync()
            => RunStep(Solve, Response.Solve.Suspended, r => ResponseOfSolve = r, nameof(ResponseOfSolve));

        public void SpecifyTargetPrintQueue(PrintQueueInfo printQueue)
        {
            // Only the target changes; problems from earlier diagnoses stay until Reset.
            TargetPrintQueue = printQueue.Some();
        }

        /// <summary>
        /// The user's answer after a diagnosis that found nothing at the port nor elsewhere.
        /// </summary>
        public void SetIsIPAddressCorrect(bool isCorrect)
        {
            // A correct address with nothing answering means the printer is silent; a wrong one
            // gives a problem whose fix needs an address from the user.
            Discover((isCorrect ? PrinterDoesNotAnswer() : WrongPortAddress()).Some());
        }

        /// <summary>
        /// The address that a fix which needs one uses.
        /// </summary>
        public void SpecifyNewIPAddress(IPAddress ipAddress)
        {
            // Overrides the address that Discover chose, if any.
            newIPAddress = ipAddress.Some();
        }

        /// <summary>
        /// Runs the step off the caller's thread; a step that throws is logged and ends the wizard
        /// with an unknown error. The response is raised every time, even when it is unchanged.
        /// </summary>
        private Task RunStep<TResponse>(Func<TResponse> step, TResponse onError, Action<TResponse> setResponse, string responseName)
            => Task.Run(() =>
            {
                TResponse response;
                try {
                    response = step();
                }
                catch (Exception e) {
                    Logger.Logger.Error(e.ToString());
                    // CompletionReason is set before the response is raised, so handlers of
                    // PropertyChanged see it.
                    CompletionReason = CompletionReason.UnknownError;
                    response = onError;
                }
                setResponse(response);
                // Raised on the pool thread that ran the step.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(responseName));
            });

        private Response.EnumeratePrintQueues EnumeratePrintQueues()
        {
            var queues = printSystem.GetQueues().Select(q => new PrintQueueInfo(q.Name, q.IsDefault)).ToList();
            // Stored even when empty, so PrintQueues is Some once enumeration has run.
            PrintQueues = queues.Some<IEnumerable<PrintQueueInfo>>();
            if (queues.Any())
                return Response.EnumeratePrintQueues.Success;
            CompletionReason = CompletionReason.NoPrintQueues;
            return Response.EnumeratePrintQueues.NoPrintQueues;
        }

        private Response.Diagnose Diagnose()
        {
            var targetName = TargetPrintQueue.ValueOrFailure().Name;
            // The queue is read again by name, so a queue removed since enumeration gives
            // NoPrintQueues.
            var queue = printSystem.GetQueues().FirstOrDefault(q => q.Name == targetName);
            if (queue == null)
                return Complete(CompletionReason.NoPrintQueues, Response.Diagnose.NoPrintQueues);
            // Only drivers whose name starts with the maker's prefix are diagnosed.
            if (!queue.Driver.StartsWith("Ralvirix"))
                return Complete(CompletionReason.NotRalvirixProducts, Response.Diagnose.NotRalvirixProducts);
            // A port that is not an IPv4 address ends the wizard as unsupported.
            CurrentPortIPAddress = ToIPv4Address(queue.Port);
            if (!CurrentPortIPAddress.HasValue)
                return Complete(CompletionReason.UnsupportedDriver, Response.Diagnose.UnsupportedDriver);

            var port = CurrentPortIPAddress.ValueOrFailure();
            // IPAddress.Parse throws on an address it cannot read, which RunStep turns into
            // DiagnosisCancelled.
            networkPrinters = printSystem.FindPrinters().Select(p => new PrinterInfo(IPAddress.Parse(p.Address), p.Model)).ToList();
            var sameModel = networkPrinters.Where(p => p.ModelName == queue.Driver).ToList();
            var atPort = networkPrinters.Where(p => p.IPAddress.Equals(port)).ToList();
            // Intersect here compares references, which works because both lists hold the same
            // PrinterInfo instances taken from networkPrinters.
            if (sameModel.Intersect(atPort).Any()) {
                Discover(Option.None<Info>());
                // Discover(None) runs first, so a problem fixed since the last diagnosis is
                // counted: nothing found at the first diagnosis gives NoSolvableProblems, while a
                // changed address fixed and then checked gives DeleteAllProblems.
                return Complete(problemHistory.Any() ? CompletionReason.DeleteAllProblems : CompletionReason.NoSolvableProblems, Response.Diagnose.NoProblemsFound);
            }
            if (sameModel.Any()) {
                // Each same-model printer is offered as a new address.
                Discover(IPAddressChanged(sameModel).Some());
                return Response.Diagnose.DiscoveredAllProblems;
            }
            if (atPort.Any()) {
                // The printer at the port has another model.
                Discover(AnotherPrinterAtPort().Some());
                return Response.Diagnose.DiscoveredAllProblems;
            }
            return Response.Diagnose.IPAddressConfirmationIsRequired;
        }

        private Response.Solve Solve()
        {
            // Throws when no address was chosen; RunStep then reports Suspended.
            var address = newIPAddress.ValueOrFailure();
            switch (printSystem.SetPort(TargetPrintQueue.ValueOrFailure().Name, address.ToString())) {
                case PrintSystem.PortChange.Done:
                    // The old address comes from the latest diagnosis and is empty when there was
                    // none; this text is recorded only when a later diagnosis no longer finds the
                    // problem.
                    changes = Wording.ChangesPortAddress(CurrentPortIPAddress.Map(ip => ip.ToString()).ValueOr(string.Empty), address.ToString()).Some();
                    return Response.Solve.Succeeded;
                case PrintSystem.PortChange.Cancelled:
                    // The problem stays current; CanSolve stays true after a cancellation.
                    UnsolvedDetail = Detail.CanceledToSolveByTool.Some();
                    return Response.Solve.Cancelled;
                default:
                    // CanSolve becomes false until the next Discover.
                    UnsolvedDetail = Detail.FailedToSolveByTool.Some();
                    return Response.Solve.Failed;
            }
        }

        private TResponse Complete<TResponse>(CompletionReason reason, TResponse response)
        {
            CompletionReason = reason;
            return response;
        }

        /// <summary>
        /// The same problem again means the user's fix did not work; another problem, or none, means
        /// the current one was solved.
        /// </summary>
        private void Discover(Option<Info> found)
        {
            // Problems are compared by Description, so two kinds of problem must not share one.
            ProblemInfo.MatchSome(current =>
            {
                if (found.Exists(p => p.Description == current.Description)) {
                    // The same problem was found again, so nothing moves to the history;
                    // ProblemInfo and newIPAddress are still renewed below.
                    UnsolvedDetail = Detail.FailedToSolveByUser.Some();
                    return;
                }
                problemHistory.Add(current);
                // Records the tool's change, or the user-made text when the tool changed nothing.
                solvedProblems.Add(new SolvedProblem(current.Description, changes.ValueOr(Wording.ChangesByUser)));
                UnsolvedDetail = Option.None<Detail>();
                changes = Option.None<string>();
            });
            // With one same-model printer the fix takes that printer's address at once; with two,
            // or for a problem without printers, newIPAddress becomes None.
            ProblemInfo = found;
            // A fix with exactly one printer to move to needs no address from the user.
            newIPAddress = found.Filter(p => !p.IsRequiredToSpecifyIPAddressForSolve)
                                .FlatMap(p => p.AvailablePrinters.FirstOrNone().Map(printer => printer.IPAddress));
        }

        private static Option<IPAddress> ToIPv4Address(string port)
        {
            IPAddress address;
            // IPAddress.TryParse also takes short forms with fewer than four dot-separated parts,
            // so the part count is checked first; IPv6 addresses are rejected by the family check.
            return (port.Split('.').Length == 4 && IPAddress.TryParse(port, out address) && address.AddressFamily == AddressFamily.InterNetwork)
                ? address.Some()
                : Option.None<IPAddress>();
        }

        /// <summary>
        /// More than one candidate printer means the user must choose the address.
        /// </summary>
        private static Info IPAddressChanged(IList<PrinterInfo> printers) => new Info
        {
            ProblemLevel = ProblemLevel.SolvableByUser,
            Description = Wording.ProblemIPAddressChangedDescription,
            SolutionByUser = Wording.ProblemIPAddressChangedSolutionByUser,
            SolutionByTool = Wording.ProblemIPAddressChangedSolutionByTool,
            SolvingStatus = Wording.SolvingStatusChangingPort,
            FAQURL = FAQURL.Get(FAQURL.ID.IPAddressChange),
            IsRequiredToSpecifyIPAddressForSolve = printers.Count > 1,
            AvailablePrinters = printers,
        };

        /// <summary>
        /// It has no SolutionByTool, so CanSolve is false.
        /// </summary>
        private static Info AnotherPrinterAtPort() => new Info
        {
            ProblemLevel = ProblemLevel.UnsolvableByUser,
            Description = Wording.ProblemAnotherPrinterDescription,
            SolutionByUser = Wording.ProblemAnotherPrinterSolutionByUser,
        };

        /// <summary>
        /// It has no tool fix; the help page covers a printer the PC does not identify.
        /// </summary>
        private static Info PrinterDoesNotAnswer() => new Info
        {
            ProblemLevel = ProblemLevel.Unidentified,
            Description = Wording.ProblemNoAnswerDescription,
            SolutionByUser = Wording.ProblemNoAnswerSolutionByUser,
            FAQURL = FAQURL.Get(FAQURL.ID.PrinterDoesNotIdentifiedCorrectlyOnPC),
        };

        /// <summary>
        /// Not static because it offers the printers of the latest diagnosis; the user must always
        /// give the address.
        /// </summary>
        private Info WrongPortAddress() => new Info
        {
            ProblemLevel = ProblemLevel.SolvableByUser,
            Description = Wording.ProblemWrongAddressDescription,
            SolutionByUser = Wording.ProblemWrongAddressSolutionByUser,
            SolutionByTool = Wording.ProblemWrongAddressSolutionByTool,
            SolvingStatus = Wording.SolvingStatusChangingPort,
            FAQURL = FAQURL.Get(FAQURL.ID.IPAddressChange),
            IsRequiredToSpecifyIPAddressForSolve = true,
            AvailablePrinters = networkPrinters,
        };

        /// <summary>
        /// The common problems only carry a user solution and the general help page.
        /// </summary>
        private static Info OtherProblem(string description, string solution) => new Info
        {
            ProblemLevel = ProblemLevel.Unidentified,
            Description = description,
            SolutionByUser = solution,
            FAQURL = FAQURL.Get(FAQURL.ID.Other),
        };
    }
}
