/*
 * Main application window model: its title is the application name and it opens on the start page.
 */
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Resource;
using static Ralvirix.ShowYou.Resource.ResourceManager;

namespace Ralvirix.ShowYou.ViewModel
{
    public class MainWindowViewModel : NavigationWindowViewModel
    {
        public static string MenuLogCaption { get; } = Wording.SaveLog;

        public MainWindowViewModel() : base(WindowID.MainWindow, Wording.ApplicationName, PageID.StartPage) { }
    }
}
