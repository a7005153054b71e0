using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Model.Type;
using Ralvirix.ShowYou.ViewModel;
using Stubs;
using Xunit;

// The view models keep process-wide state (command line, language), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The real solver over a print-system file that each test writes for itself, and the joins that
/// the window and the dispatcher make on Windows.
/// </summary>
static class TestSupport
{
    public const string Office = "<queue name='Office' driver='Ralvirix LX-300' port='192.0.2.10' default='true' />";

    public static string Printer(string address, string model = "Ralvirix LX-300") => $"<printer address='{address}' model='{model}' />";

    public static string WritePrintSystem(string body, string elevation = null)
    {
        var path = Path.Combine(Path.GetTempPath(), $"showyou-{Guid.NewGuid()}.xml");
        File.WriteAllText(path, $"<printSystem{(elevation == null ? "" : $" elevation='{elevation}'")}>{body}</printSystem>");
        return path;
    }

    public static string PortOf(string path, string queueName) => new PrintSystem(path).GetQueues().Single(q => q.Name == queueName).Port;

    /// <summary>
    /// Enumerates the queues, targets "Office" and diagnoses it.
    /// </summary>
    public static ProblemSolverAPI Diagnosed(string path)
    {
        var solver = new ProblemSolverAPI(new PrintSystem(path));
        solver.EnumeratePrintQueuesAsync().Wait();
        solver.SpecifyTargetPrintQueue(new PrintQueueInfo("Office", true));
        solver.DiagnoseAsync().Wait();
        return solver;
    }

    /// <summary>
    /// Records where a page navigates, as the window's callback does.
    /// </summary>
    public static List<PageID> Navigations(PageViewModel page)
    {
        var navigations = new List<PageID>();
        page.SetNavigationCallback(navigations.Add);
        return navigations;
    }

    /// <summary>
    /// Runs the page's receiver of a solver response, as the dispatcher does on Windows.
    /// </summary>
    public static PageID NextPage(PageViewModel page, string response)
    {
        var navigations = Navigations(page);
        var receivers = (IDictionary<string, Action>)typeof(PageViewModel)
            .GetField("responseReceivers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        receivers[response]();
        return navigations.Single();
    }
}
