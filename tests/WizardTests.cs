/*
 * End-to-end tests of the troubleshooting wizard. Each test writes a stub print-system file
 * through the shared TestSupport helpers and builds a ProblemSolverAPI over it, usually through
 * Diagnosed. It then runs the page view models in the order the wizard would show them and checks
 * which PageID each button or finished solver call navigates to. Later pages read the state that
 * earlier solver calls left on the same solver instance, so each test awaits enumeration,
 * diagnosis or solving with Wait() before building the page that depends on that result.
 */
using System.IO;
using System.Linq;
using Optional.Unsafe;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Model.Type;
using Ralvirix.ShowYou.ViewModel;
using Stubs;
using Xunit;
using static TestSupport;
using Wording = Ralvirix.ShowYou.Resource.ResourceManager.Wording;

/// <summary>
/// Every test builds its own stub file and solver, so no solver state carries between tests. The
/// exception is CommandLineArguments, which is global and is put back inside the test that sets it.
/// </summary>
public class WizardTests
{
    [Fact]
    public void ChoosingAQueueListsTheCommandLineQueueFirstAndTheDefaultNext()
    {
        // There are three queues in file order A, B, C, and only B is marked default. That lets
        // one list check both ordering rules at once.
        var solver = new ProblemSolverAPI(new PrintSystem(WritePrintSystem(
            "<queue name='A' driver='Ralvirix' port='192.0.2.1' /><queue name='B' driver='Ralvirix' port='192.0.2.2' default='true' />" +
            "<queue name='C' driver='Ralvirix' port='192.0.2.3' />")));
        // Enumeration must finish before the preparing page is built, because the page's
        // navigation depends on the enumeration response.
        solver.EnumeratePrintQueuesAsync().Wait();
        var preparing = new PreparingPageViewModel(solver);
        Assert.Equal(PageID.PrintQueueSelectionPage, NextPage(preparing, nameof(solver.ResponseOfEnumeratePrintQueues)));
        // Closing is allowed once enumeration has completed.
        Assert.True(preparing.CanClose());

        // The argument is set before the page is constructed and shown, so Show sees "C" as the
        // queue requested on the command line.
        CommandLineArguments.Set(new[] { "C" });
        var page = new PrintQueueSelectionPageViewModel(solver);
        var navigations = Navigations(page);
        page.Show();
        // This replaces the "C" argument after Show has used it, so the global value does not leak
        // into other tests.
        CommandLineArguments.Set(new string[] { null });
        // Expected order: the command-line queue C comes first, the default queue B next, and then
        // the remaining queue A.
        Assert.Equal(new[] { "C", "B", "A" }, page.PrintQueueNames.Select(q => q.DisplayName));
        Assert.Same(page.PrintQueueNames.First(), page.SelectedPrintQueueName);

        // Diagnosing commits the selected first entry, C, as the solver's target queue before
        // moving to the diagnosing page.
        page.DiagnoseButton.Command.Execute(null);
        Assert.Equal("C", solver.TargetPrintQueue.ValueOrFailure().Name);
        Assert.Equal(PageID.DiagnosingPage, Assert.Single(navigations));
    }

    [Theory]
    [InlineData("", CompletionReason.NoPrintQueues)]
    [InlineData("<queue name='Office' driver='Other Laser PCL6' port='192.0.2.10' />", CompletionReason.NotRalvirixProducts)]
    [InlineData("<queue name='Office' driver='Ralvirix LX-300' port='WSD-8a2f' />", CompletionReason.UnsupportedDriver)]
    [InlineData(Office + "<printer address='192.0.2.10' model='Ralvirix LX-300' />", CompletionReason.NoSolvableProblems)]
    public void ADiagnosisWithoutAProblemToShowEndsOnTheCompletionPageWithItsReason(string body, CompletionReason reason)
    {
        // The four cases cover an empty system, a non-Ralvirix driver, a Ralvirix driver on a WSD
        // port, and a matching printer answering at the queue's own address. None of these gives a
        // problem to show.
        var solver = Diagnosed(WritePrintSystem(body));
        Assert.Equal(PageID.CompletionPage, NextPage(new DiagnosingPageViewModel(solver), nameof(solver.ResponseOfDiagnose)));
        Assert.Equal(reason, solver.CompletionReason);

        var completion = new CompletionPageViewModel(solver);
        completion.Show();
        // The titles are listed in the order NoSolvableProblems, NotRalvirixProducts,
        // UnsupportedDriver, NoPrintQueues.
        var titles = new[] { Wording.MessageProblemNotFound, Wording.MessageNotRalvirixProducts, Wording.MessageUnsupportedDriver, Wording.MessageNoPrintQueues };
        // The index comes from subtracting enum values, so it relies on the four reasons being
        // consecutive in that order. For example, NoPrintQueues minus NoSolvableProblems gives 3,
        // which selects MessageNoPrintQueues.
        Assert.Equal(titles[reason - CompletionReason.NoSolvableProblems], completion.Title);
        // Only the case where a printer answered without a fixable fault offers the
        // problem-unsolved button.
        Assert.Equal(reason == CompletionReason.NoSolvableProblems, completion.NeedProblemUnsolvedButton);
        // The contact button appears only for an unsupported driver or when there are no queues at
        // all.
        Assert.Equal(reason == CompletionReason.UnsupportedDriver || reason == CompletionReason.NoPrintQueues, completion.NeedContactButton);
        Assert.False(completion.NeedAllSolvedProblemButton);
    }

    [Theory]
    [InlineData("<printer address='192.0.2.11' model='Ralvirix LX-300' />", PageID.SolvableProblemFoundPage, ProblemLevel.SolvableByUser)]
    [InlineData("<printer address='192.0.2.10' model='Ralvirix CX-720' />", PageID.UnsolvableProblemFoundPage, ProblemLevel.UnsolvableByUser)]
    public void ADiagnosisThatFindsAProblemShowsItsPage(string printers, PageID next, ProblemLevel level)
    {
        // The Office queue's port is 192.0.2.10. An LX-300 found at a different address is a
        // problem the user can solve, while a CX-720 at the port's own address is one the user
        // cannot solve.
        var solver = Diagnosed(WritePrintSystem(Office + printers));
        Assert.Equal(next, NextPage(new DiagnosingPageViewModel(solver), nameof(solver.ResponseOfDiagnose)));
        Assert.Equal(level, solver.ProblemInfo.ValueOrFailure().ProblemLevel);
    }

    [Theory]
    [InlineData(1, PageID.SolvingPage)]
    [InlineData(2, PageID.IPAddressSpecificationPage)]
    public void AMovedPrinterIsFixedWithItsAddressOrAfterTheUserChoosesAmongSeveral(int printers, PageID next)
    {
        // With two printers there is more than one candidate address, so the wizard asks the user
        // to choose one instead of going straight to solving.
        var solver = Diagnosed(WritePrintSystem(Office + Printer("192.0.2.11") + (printers == 2 ? Printer("192.0.2.12") : "")));
        Assert.Equal(printers, solver.ProblemInfo.ValueOrFailure().AvailablePrinters.Count());

        var page = new SolvableProblemFoundPageViewModel(solver);
        var navigations = Navigations(page);
        page.Show();
        Assert.Equal(Wording.ProblemIPAddressChangedDescription, page.ProblemContent);
        page.SolveButton.Command.Execute(null);
        Assert.Equal(next, Assert.Single(navigations));
    }

    [Fact]
    public void ThePrinterThatDoesNotAnswerAsksWhetherThePortsAddressIsRight()
    {
        var path = WritePrintSystem(Office + Printer("192.0.2.30", "Ralvirix CX-720"));
        var solver = Diagnosed(path);
        Assert.Equal(PageID.IPAddressConfirmationPage, NextPage(new DiagnosingPageViewModel(solver), nameof(solver.ResponseOfDiagnose)));
        var confirmation = new IPAddressConfirmationPageViewModel(solver);
        var navigations = Navigations(confirmation);
        confirmation.Show();
        Assert.Equal("192.0.2.10", confirmation.IPAddress);

        // Answering yes means the address is right, so the problem cannot be verified further and
        // the FAQ is offered.
        confirmation.YesButton.Command.Execute(null);
        Assert.Equal(PageID.UnverifiableProblemFoundPage, navigations.Last());
        var unverifiable = new UnverifiableProblemFoundPageViewModel(solver);
        unverifiable.Show();
        Assert.Equal(Wording.ProblemNoAnswerDescription, unverifiable.ProblemContent);
        Assert.True(unverifiable.NeedFAQButton);

        // The No path is run on a fresh diagnosis of the same file, so it does not start from
        // state left by the Yes path.
        confirmation = new IPAddressConfirmationPageViewModel(Diagnosed(path));
        navigations = Navigations(confirmation);
        confirmation.NoButton.Command.Execute(null);
        Assert.Equal(PageID.SolvableProblemFoundPage, navigations.Last());
    }

    [Theory]
    [InlineData(null, "192.0.2.12")]
    [InlineData("192.0.2.300", "192.0.2.40")]
    public void TheUserGivesTheAddressByChoosingAPrinterOrTypingIt(string invalidAddress, string address)
    {
        var path = WritePrintSystem(Office + Printer("192.0.2.11") + Printer("192.0.2.12"));
        var solver = Diagnosed(path);
        var page = new IPAddressSpecificationPageViewModel(solver);
        var navigations = Navigations(page);
        page.Show();
        // The page starts in list mode with a printer already selected, so Solve has a valid
        // choice before the user does anything.
        Assert.Equal(IPAddressSpecificationMethod.SelectFromList, page.IPAddressSpecificationMethod);
        Assert.True(page.NeedFAQButton);
        Assert.Contains(page.SelectedPrinter, page.AvailablePrinters);
        if (invalidAddress == null) {
            // This selects the printer by its display text, which is formatted as "address
            // (model)".
            page.SelectedPrinter = page.AvailablePrinters.Single(p => p.DisplayName == $"{address} (Ralvirix LX-300)");
        }
        else {
            page.IPAddressSpecificationMethod = IPAddressSpecificationMethod.Input;
            page.IPAddressString = invalidAddress;
            Assert.False(page.SolveButton.Command.CanExecute(null));
            page.IPAddressString = address;
        }
        Assert.True(page.SolveButton.Command.CanExecute(null));
        page.SolveButton.Command.Execute(null);
        Assert.Equal(PageID.SolvingPage, Assert.Single(navigations));

        // The page only navigates to the solving page, so the solve is run here directly and the
        // port written to the file is then read back.
        solver.SolveAsync().Wait();
        Assert.Equal(address, PortOf(path, "Office"));
    }

    [Fact]
    public void AFixThatSucceedsIsConfirmedByTheNextDiagnosisAndListedWithWhatItChanged()
    {
        var path = WritePrintSystem(Office + Printer("192.0.2.11"));
        var solver = Diagnosed(path);
        solver.SolveAsync().Wait();
        // A successful solve returns to the diagnosing page, where a new diagnosis confirms the
        // fix.
        Assert.Equal(PageID.DiagnosingPage, NextPage(new SolvingPageViewModel(solver), nameof(solver.ResponseOfSolve)));
        Assert.Equal("192.0.2.11", PortOf(path, "Office"));

        // This second diagnosis finds nothing left, which ends on the completion page with the
        // solved title.
        solver.DiagnoseAsync().Wait();
        Assert.Equal(PageID.CompletionPage, NextPage(new DiagnosingPageViewModel(solver), nameof(solver.ResponseOfDiagnose)));
        var completion = new CompletionPageViewModel(solver);
        completion.Show();
        Assert.Equal(Wording.MessageProblemSolved, completion.Title);
        Assert.True(completion.NeedAllSolvedProblemButton);

        var dialog = new SolvedProblemsDialogViewModel(solver);
        dialog.Show();
        // The dialog message pairs the problem description with the port change from the old
        // address to the new one.
        Assert.Equal(Wording.SolvedProblemInfo(Wording.ProblemIPAddressChangedDescription, Wording.ChangesPortAddress("192.0.2.10", "192.0.2.11")), dialog.Message);
    }

    [Theory]
    [InlineData("cancel", UnsolvedDetail.CanceledToSolveByTool, PageID.SolvableProblemFoundPage)]
    [InlineData("deny", UnsolvedDetail.FailedToSolveByTool, PageID.UnsolvableProblemFoundPage)]
    public void AFixCancelledAtTheElevationPromptCanBeTriedAgainAndARefusedOneIsLeftToTheUser(string elevation, UnsolvedDetail detail, PageID next)
    {
        // The second argument sets the elevation outcome. A cancel leaves a retry on the solvable
        // page, while a deny hands the problem to the user on the unsolvable page.
        var path = WritePrintSystem(Office + Printer("192.0.2.11"), elevation);
        var solver = Diagnosed(path);
        solver.SolveAsync().Wait();
        Assert.Equal(detail, solver.UnsolvedDetail.ValueOrFailure());
        Assert.Equal(next, NextPage(new SolvingPageViewModel(solver), nameof(solver.ResponseOfSolve)));
        // In both cases the port stays at its original address.
        Assert.Equal("192.0.2.10", PortOf(path, "Office"));
    }

    [Fact]
    public void TheUsersOwnFixIsVerifiedAfterTheCheckboxAndCountsOnlyWhenTheProblemIsGone()
    {
        var path = WritePrintSystem(Office + Printer("192.0.2.11"));
        var solver = Diagnosed(path);
        var page = new DetailedSolutionPageViewModel(solver);
        var navigations = Navigations(page);
        page.Show();
        // Verify stays disabled until the agreement checkbox is ticked.
        Assert.False(page.VerifyButton.Command.CanExecute(null));
        page.IsAgreementCheckbox = true;
        page.VerifyButton.Command.Execute(null);
        Assert.Equal(PageID.DiagnosingPage, Assert.Single(navigations));

        // At this point the user has changed nothing, so the rediagnosis still finds the problem
        // and records it as a failed user fix, not as solved.
        solver.DiagnoseAsync().Wait();
        Assert.Equal(UnsolvedDetail.FailedToSolveByUser, solver.UnsolvedDetail.ValueOrFailure());
        Assert.Empty(solver.SolvedProblems);
        page.Show();
        // Showing the page again clears the checkbox, so the user has to agree again before
        // retrying.
        Assert.False(page.IsAgreementCheckbox);

        // This stands in for the user fixing the problem themselves by rewriting the port to the
        // printer's actual address.
        File.WriteAllText(path, File.ReadAllText(path).Replace("192.0.2.10", "192.0.2.11"));
        solver.DiagnoseAsync().Wait();
        // The fix counts only once the diagnosis no longer finds the problem, and it is then
        // recorded with ChangesByUser.
        Assert.Equal(CompletionReason.DeleteAllProblems, solver.CompletionReason);
        Assert.Equal(Wording.ChangesByUser, solver.SolvedProblems.Single().Changes);
        Assert.False(solver.UnsolvedDetail.HasValue);
    }

    [Fact]
    public void OtherProblemsShowTheHelpButtonOnlyForASelectedProblemWithAHelpURL()
    {
        // A queue with no printer found leads to the other-problems list, whose first problem is
        // preselected and has a help URL.
        var page = new OtherProblemsPageViewModel(Diagnosed(WritePrintSystem(Office)));
        page.Show();
        Assert.Same(page.Problems.First(), page.SelectedProblem);
        Assert.True(page.NeedFAQButton);
        Assert.False(page.NeedAllSolvedProblemButton);

        // Selecting the null-object problem hides the FAQ button, because the FAQ button depends
        // on the selection.
        page.SelectedProblem = ProblemViewModel.NullObject;
        Assert.False(page.NeedFAQButton);
    }

    [Fact]
    public void BackToTopResetsTheSolver()
    {
        var solver = Diagnosed(WritePrintSystem(Office + Printer("192.0.2.11")));
        var page = new CompletionPageViewModel(solver);
        var navigations = Navigations(page);
        // Back to top both navigates to the start page and clears the solver's queues, target
        // queue and problem info, as the next assertion checks.
        page.BackToTopButton.Command.Execute(null);

        Assert.Equal(PageID.StartPage, Assert.Single(navigations));
        Assert.False(solver.PrintQueues.HasValue || solver.TargetPrintQueue.HasValue || solver.ProblemInfo.HasValue);
    }
}
