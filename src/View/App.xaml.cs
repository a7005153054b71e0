/*
 * Starts the WPF application. It stores the command-line arguments, lets only one instance run by
 * means of a named mutex, records the version and licence text, then creates the view-model
 * locator and the main window and starts the main view model.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using Optional;
using Ralvirix.ShowYou.ViewModel;

namespace Ralvirix.ShowYou.View
{
    public partial class App : Application
    {
        // Held while the program runs, so a second instance finds it taken.
        private Mutex singleInstance;

        private void OnStartup(object sender, StartupEventArgs e)
        {
            CommandLineArguments.Set(e.Args);

            bool createdNew;
            // createdNew is false when another process already holds the name; this instance then
            // shows a notice and shuts down without opening a window.
            singleInstance = new Mutex(true, "Ralvirix.ShowYou", out createdNew);
            if (!createdNew) {
                MessageBox.Show(AlreadyRunningMessageBoxInformation.Message, AlreadyRunningMessageBoxInformation.Title,
                    MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK,
                    AlreadyRunningMessageBoxInformation.IsRightToLeft ? MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign : MessageBoxOptions.None);
                Shutdown();
                return;
            }

            // The licence notices of the packages that ShowYou uses, copied beside the program.
            var ossLicensePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OSSLicense.txt");
            // The licence text is None when the file is absent, so a missing file is not an error.
            VersionInformation.SetValue(
                Assembly.GetExecutingAssembly().GetName().Version.ToString().Some(),
                File.Exists(ossLicensePath) ? File.ReadAllText(ossLicensePath).Some() : Option.None<string>());

            var locator = new ViewModelLocator();
            MainWindow = new MainWindow(locator);
            MainWindow.Show();
            // Start runs after Show, so the window exists when the view model begins.
            locator.MainWindowViewModel.Start();
        }
    }
}
