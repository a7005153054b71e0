/*
 * Holds every user-facing text of the wizard as static English strings, or as methods that build a
 * sentence around the values they are given, so word order stays with the text. The model and the
 * views read these by name. Some texts carry meaning beyond display: ProblemSolverAPI tells
 * problems apart by their Description text, and it records the Changes texts in the solved-problem
 * list.
 */
using System;

namespace Ralvirix.ShowYou.Resource
{
    public static class ResourceManager
    {
        /// <summary>
        /// The wizard's texts, in English.
        /// </summary>
        public static class Wording
        {
            /// <summary>
            /// Environment.NewLine; SolvedProblemInfo uses it to put the changes on their own line.
            /// </summary>
            public static string NewLine => Environment.NewLine;

            // Application, window and shared buttons
            public static string ApplicationName => "ShowYou";
            /// <summary>
            /// Reuses ApplicationName, so a new name changes this title too.
            /// </summary>
            public static string AlreadyRunningMessageBoxTitle => ApplicationName;
            public static string AlreadyRunningMessageBoxMessage => "ShowYou is already running.";
            /// <summary>
            /// In WPF text the underscore marks the following letter as the access key and is not
            /// displayed.
            /// </summary>
            public static string SaveLog => "Save _log...";
            public static string VersionInformation => "Version information";
            /// <summary>
            /// The version string is inserted exactly as the caller passes it.
            /// </summary>
            public static string VersionInformation_Version(string version) => $"Version {version}";
            public static string VersionInformation_Copyright => "Copyright © Ralvirix";
            public static string BackToTopButtonLabel => "Back to top";
            public static string CommonCloseButtonLabel => "Close";
            /// <summary>
            /// Same text as CommonCloseButtonLabel, but changing one does not change the other.
            /// </summary>
            public static string Close => "Close";
            public static string ContactButtonLabel => "Contact us";
            public static string ContactMessage => "If the problem remains, please contact Ralvirix support.";
            public static string BrowseButtonLabelDetailedProcedure => "See the detailed procedure";
            /// <summary>
            /// The queue name is inserted verbatim.
            /// </summary>
            public static string TargetPrintQueue(string name) => $"Print queue: {name}";
            /// <summary>
            /// The index arrives as text, so the caller formats the number.
            /// </summary>
            public static string LabelProblemWithIndex(string index) => $"Problem {index}";
            public static string LabelSolution => "Solution";
            public static string MessageProblemFound(string index) => $"Problem {index} was found.";

            // Start, preparing, print queue selection and diagnosing pages
            public static string MessagePromptingToStartDiagnosis => "Let's find out why the printer does not print.";
            /// <summary>
            /// Describes what Diagnose checks: the driver name prefix, an IPv4 port, and the
            /// printers that answer on the network.
            /// </summary>
            public static string StartPageToolDescription => "ShowYou checks the print queue of a Ralvirix network printer on this PC and the printers on the network, and fixes what it can.";
            public static string StartPageDiagnoseButtonLabel => "Start";
            public static string PreparingPageTitle => "Preparing";
            public static string MessageGettingSystemInformation => "Getting the print queues of this PC...";
            public static string PrintQueueSelectionPageTitle => "Choose the print queue";
            public static string PrintQueueSelectionPageDescription => "Choose the print queue that does not print.";
            public static string PrintQueueSelectionPagePrintQueueNamesLabel => "Print queues";
            public static string PrintQueueSelectionPageDiagnoseButtonLabel => "Diagnose";
            public static string MessageDiagnosing => "Diagnosing";
            public static string MessageGettingPrinterInformation => "Looking for the printer on the network...";

            // Problem pages
            public static string SolvableProblemFoundPageTitle => "A problem was found";
            /// <summary>
            /// Heads a problem's SolutionByTool text.
            /// </summary>
            public static string SolvableProblemFoundPageSolutionLabel => "What ShowYou will do";
            public static string SolvableProblemFoundPageSolveButton => "Solve";
            public static string SolvableProblemFoundPageVerifyButton => "I will solve it myself";
            /// <summary>
            /// Texts for the elevation prompt that a port change may bring up.
            /// </summary>
            public static string MessagePromptingUACElevation => "Allow ShowYou to make the change";
            public static string UACDirection => "When Windows asks whether ShowYou may make changes to this PC, choose Yes.";
            /// <summary>
            /// These three texts correspond to the UnsolvedDetail values in order:
            /// CanceledToSolveByTool, FailedToSolveByTool and FailedToSolveByUser.
            /// </summary>
            public static string MessageProblemUnsolvedCanceledToSolveByTool => "The change was cancelled, so the problem is not solved yet.";
            public static string MessageProblemUnsolvedFailedToSolveByTool => "ShowYou could not make the change, so the problem is not solved yet.";
            public static string MessageProblemUnsolvedFailedToSolveByUser => "The problem is still there.";
            public static string UnsolvableProblemFoundPageTitle => "A problem was found";
            public static string MessagePromptingToOperate => "Please solve the problem as follows";
            /// <summary>
            /// For a problem found again after the user tried to fix it.
            /// </summary>
            public static string MessagePromptingToOperateAgain => "Please try the solution again";
            public static string MessagePromptingToClose => "When you have done this, close ShowYou and print again.";
            public static string DetailedSolutionPageTitle => "Solve the problem yourself";
            public static string DetailedSolutionPageBackToSolvableProblemFoundPageButton => "Back";
            /// <summary>
            /// The texts for carrying out a solution by hand and then checking again.
            /// </summary>
            public static string DetailedSolutionPageBaseVerifyButton => "Check again";
            public static string DetailedSolutionPageBaseCheckboxDescription => "Check the box when you have carried out the solution.";
            public static string DetailedSolutionPageBaseCheckboxLabel => "I have carried out the solution";

            // IP address pages and solving
            public static string IPAddressConfirmationPageTitle => "Is the printer's IP address right?";
            /// <summary>
            /// The address shown is the port address from the latest diagnosis.
            /// </summary>
            public static string IPAddressConfirmationPageIPAddressLabel => "IP address of the print queue's port";
            public static string IPAddressConfirmationPageYesButton => "Yes, it is right";
            public static string IPAddressConfirmationPageNoButton => "No, it is wrong";
            public static string IPAddressConfirmationButtonLabel => "How to find the printer's IP address";
            public static string IPAddressSpecificationPageTitle => "Specify the printer's IP address";
            /// <summary>
            /// A new address is either chosen from a problem's AvailablePrinters or typed.
            /// </summary>
            public static string IPAddressSpecificationPageDescription => "Choose the printer, or type its IP address.";
            public static string RadioButtonBySelectionLabel => "Choose from the printers found";
            public static string RadioButtonByTypingLabel => "Type the IP address";
            /// <summary>
            /// Formats a found printer's address and model name.
            /// </summary>
            public static string PrinterInformation(string ipAddress, string modelName) => $"{ipAddress} ({modelName})";
            public static string SolveButtonLabel => "Solve";
            public static string SolvingPageTitle => "Solving";
            /// <summary>
            /// Assigned as SolvingStatus to both port-changing problems.
            /// </summary>
            public static string SolvingStatusChangingPort => "Changing the IP address of the print queue's port...";

            // Completion, other problems and solved problems
            public static string MessageProblemSolved => "The problem was solved";
            public static string MessagePromptingToPrint => "Please print again.";
            public static string MessagePromptingToPrintDetail => "If the printer still does not print, look at the other possible problems.";
            /// <summary>
            /// Leads on to the common problems that the diagnosis cannot detect.
            /// </summary>
            public static string ExploringPossibilityButtonLabel => "It still does not print";
            public static string ExploringAllSolvedProblemButton => "Solved problems";
            public static string MessageProblemNotFound => "No problem was found";
            /// <summary>
            /// Matches CompletionReason.NotRalvirixProducts, set when the driver name lacks the
            /// expected prefix.
            /// </summary>
            public static string MessageNotRalvirixProducts => "This print queue is not for a Ralvirix printer";
            public static string MessageNotRalvirixProductsAdditionalExplanation => "ShowYou diagnoses only Ralvirix printers. Please ask the printer's maker for help.";
            public static string MessageUnsupportedDriver => "This print queue's connection is not supported";
            /// <summary>
            /// Agrees with ToIPv4Address: only a port named by an IPv4 address is diagnosed.
            /// </summary>
            public static string MessageUnsupportedDriverAdditionalExplanation => "ShowYou diagnoses print queues whose port is an IP address. A print queue connected by USB or WSD cannot be diagnosed.";
            /// <summary>
            /// Matches CompletionReason.NoPrintQueues, set both when no queue exists and when the
            /// chosen queue has disappeared.
            /// </summary>
            public static string MessageNoPrintQueues => "The print queue was not found";
            public static string MessageNoPrintQueuesAdditionalExplanation => "Please install the printer's driver and add the printer on this PC, then start ShowYou again.";
            public static string MessageUnknownError => "An error occurred";
            /// <summary>
            /// Refers to the file that Logger writes, which the menu can save a copy of.
            /// </summary>
            public static string UnknownErrorSolutionDetail => "ShowYou could not finish. Please start it again; if the error remains, save the log from the menu and contact Ralvirix support.";
            public static string OtherProblemsPageTitle => "Other possible problems";
            /// <summary>
            /// Introduces the list built by OtherProblems.
            /// </summary>
            public static string OtherProblemsPageDirections => "ShowYou cannot detect these problems. Choose one to see its solution.";
            public static string OtherProblemsPageCause => "Cause";
            public static string SolvedProblemsDialogTitle => "Solved problems";
            /// <summary>
            /// Joins a SolvedProblem's description and changes with NewLine between them.
            /// </summary>
            public static string SolvedProblemInfo(string description, string changes) => description + NewLine + changes;
            /// <summary>
            /// The old address is empty when the diagnosis read none.
            /// </summary>
            public static string ChangesPortAddress(string oldAddress, string newAddress) => $"The IP address of the print queue's port was changed from {oldAddress} to {newAddress}.";
            /// <summary>
            /// Recorded as the changes when the problem vanished without a port change by the tool.
            /// </summary>
            public static string ChangesByUser => "You solved it yourself.";

            // Problems
            public static string ProblemIPAddressChangedDescription => "The printer's IP address has changed, so the print queue's port no longer leads to it.";
            public static string ProblemIPAddressChangedSolutionByUser => "Open the printer properties of the print queue and, on the Ports tab, set the port's IP address to the printer's new address.";
            public static string ProblemIPAddressChangedSolutionByTool => "ShowYou sets the IP address of the print queue's port to the printer's new address.";
            /// <summary>
            /// Every problem Description must differ from the others, because Discover treats an
            /// equal description as the same problem found again.
            /// </summary>
            public static string ProblemAnotherPrinterDescription => "The print queue's port leads to another printer.";
            public static string ProblemAnotherPrinterSolutionByUser => "Check the IP address shown on the printer's control panel. If the printer cannot be found, contact Ralvirix support.";
            public static string ProblemNoAnswerDescription => "The printer does not answer.";
            public static string ProblemNoAnswerSolutionByUser => "Turn the printer on, check its network cable, then print again.";
            public static string ProblemWrongAddressDescription => "The IP address of the print queue's port is wrong.";
            public static string ProblemWrongAddressSolutionByUser => "Open the printer properties of the print queue and, on the Ports tab, set the port's IP address to the address shown on the printer's control panel.";
            /// <summary>
            /// The wrong-address fix always needs an address from the user.
            /// </summary>
            public static string ProblemWrongAddressSolutionByTool => "ShowYou sets the IP address of the print queue's port to the address you give.";
            /// <summary>
            /// The three pairs below are a description and a solution for each entry of
            /// OtherProblems.
            /// </summary>
            public static string OtherProblemPaperDescription => "The printer is out of paper or the paper is jammed.";
            public static string OtherProblemPaperSolution => "Load paper or remove the jammed paper as the printer's control panel shows.";
            public static string OtherProblemStuckJobDescription => "An earlier print job is stuck in the print queue.";
            public static string OtherProblemStuckJobSolution => "Open the print queue, cancel all documents, then print again.";
            public static string OtherProblemOfflineDescription => "The print queue is set to use the printer offline.";
            /// <summary>
            /// The escaped quotes show a menu item's name as it appears on screen.
            /// </summary>
            public static string OtherProblemOfflineSolution => "Open the print queue and clear \"Use Printer Offline\" in the Printer menu.";
        }
    }
}
