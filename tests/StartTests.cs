/*
 * Checks start-up inputs: the command line sets the queue name and the language that later view
 * models read, FAQ links resolve to configured values, and the locator ties page visibility to the
 * main window's navigation.
 */
using Optional.Unsafe;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Model.FAQ;
using Ralvirix.ShowYou.ViewModel;
using Xunit;
using static TestSupport;

public class StartTests
{
    [Fact]
    public void CommandLineSetsTheQueueNameAndTheLanguageOfPagesBuiltAfterwards()
    {
        var solver = Diagnosed(WritePrintSystem(Office));
        try {
            // Hebrew is written right to left.
            CommandLineArguments.Set(new[] { "Office", "he-IL" });
            Assert.Equal("Office", CommandLineArguments.PrintQueueName.ValueOrFailure());
            Assert.True(new StartPageViewModel(solver).IsRightToLeft);

            // An unknown language leaves the previous one in effect, so pages stay right to left.
            CommandLineArguments.Set(new[] { "Office", "no-such-language" });
            Assert.True(new StartPageViewModel(solver).IsRightToLeft);
        }
        finally {
            // Restores no queue name and English so that later tests start from left to right, as
            // checked below.
            CommandLineArguments.Set(new[] { null, "en-US" });
        }
        Assert.False(new StartPageViewModel(solver).IsRightToLeft);
        Assert.False(CommandLineArguments.PrintQueueName.HasValue);
    }

    [Fact]
    public void FAQURLIsTheConfiguredOneAndNoneWhenMissing()
    {
        Assert.Equal("https://support.example.com/contact", FAQURL.Get(FAQURL.ID.ContactUs).ValueOrFailure());
        // Requests has no configured link.
        Assert.False(FAQURL.Get(FAQURL.ID.Requests).HasValue);
    }

    [Fact]
    public void TheLocatorJoinsEveryPageToTheWindowWhichStartsOnTheStartPage()
    {
        var locator = new ViewModelLocator();
        locator.MainWindowViewModel.Start();

        Assert.Equal(PageID.StartPage, locator.MainWindowViewModel.CurrentPageID);
        Assert.True(locator.StartPageViewModel.IsShown);
        // Navigating shows the new page and hides the previous one.
        locator.MainWindowViewModel.Navigate(PageID.CompletionPage);
        Assert.True(locator.CompletionPageViewModel.IsShown);
        Assert.False(locator.StartPageViewModel.IsShown);
    }
}
