/*
 * Runs ProblemSolverAPI over print-system files that each test writes for itself, checking a
 * failing step, an empty queue list, repeated response events and the path taken when the user
 * rejects the queue's address.
 */
using System.IO;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.ViewModel;
using Stubs;
using Xunit;
using static TestSupport;
using Wording = Ralvirix.ShowYou.Resource.ResourceManager.Wording;

public class SolverTests
{
    [Fact]
    public void AStepThatFailsIsLoggedAndEndsTheWizardWithAnUnknownError()
    {
        // The log may not exist yet, in which case the length counts as 0. The check at the end
        // then proves the failure appended to the log.
        var logLength = File.Exists(Ralvirix.ShowYou.Logger.Logger.LogFilePath) ? new FileInfo(Ralvirix.ShowYou.Logger.Logger.LogFilePath).Length : 0;
        // Loading a file that does not exist throws inside enumeration, which the solver reports
        // as Failed.
        var solver = new ProblemSolverAPI(new PrintSystem(Path.Combine(Path.GetTempPath(), "no-such-print-system.xml")));
        solver.EnumeratePrintQueuesAsync().Wait();

        Assert.Equal(ProblemSolverAPI.Response.EnumeratePrintQueues.Failed, solver.ResponseOfEnumeratePrintQueues);
        Assert.True(new FileInfo(Ralvirix.ShowYou.Logger.Logger.LogFilePath).Length > logLength);
        // Runs the preparing page's receiver for this response and returns the only page it
        // navigates to.
        Assert.Equal(PageID.CompletionPage, NextPage(new PreparingPageViewModel(solver), nameof(solver.ResponseOfEnumeratePrintQueues)));
        var completion = new CompletionPageViewModel(solver);
        completion.Show();
        Assert.Equal(Wording.MessageUnknownError, completion.Title);
    }

    [Fact]
    public void NoQueuesEndTheWizardWithNoPrintQueues()
    {
        // An empty body leaves the root element with no queue at all.
        var solver = new ProblemSolverAPI(new PrintSystem(WritePrintSystem("")));
        solver.EnumeratePrintQueuesAsync().Wait();

        Assert.Equal(ProblemSolverAPI.Response.EnumeratePrintQueues.NoPrintQueues, solver.ResponseOfEnumeratePrintQueues);
        Assert.Equal(CompletionReason.NoPrintQueues, solver.CompletionReason);
    }

    [Fact]
    public void EveryStepRaisesItsResponseEvenWhenItIsUnchanged()
    {
        var solver = Diagnosed(WritePrintSystem(Office));
        var raised = 0;
        // Counting starts after Diagnosed's own diagnosis, so the two identical calls below must
        // give exactly 2.
        solver.PropertyChanged += (sender, e) => raised += e.PropertyName == nameof(solver.ResponseOfDiagnose) ? 1 : 0;
        solver.DiagnoseAsync().Wait();
        solver.DiagnoseAsync().Wait();

        Assert.Equal(2, raised);
    }

    [Fact]
    public void AnAddressTheUserSaysIsWrongIsFixedWithAnyPrinterOnTheNetwork()
    {
        // The queue's port is a different address from that of the one printer that answers.
        var solver = Diagnosed(WritePrintSystem(Office + Printer("192.0.2.30", "Ralvirix CX-720")));
        solver.SetIsIPAddressCorrect(false);

        Assert.True(solver.CanSolve);
        // If there is no problem info, this yields null and the next assertion fails by throwing.
        var problem = solver.ProblemInfo.ValueOr(() => null);
        Assert.True(problem.IsRequiredToSpecifyIPAddressForSolve);
        // Assert.Single fails unless exactly one printer is offered.
        Assert.Equal("192.0.2.30", Assert.Single(problem.AvailablePrinters).IPAddress.ToString());
    }
}
