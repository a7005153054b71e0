/*
 * Hosts the wizard's pages and dialogs. It takes its view model from the locator and answers
 * messenger PageID and DialogID messages by finding the locator property named after the ID plus
 * "ViewModel". Closing goes through the view model's ClosingCommand: OnClosing runs the command
 * when it can execute and cancels the close otherwise. isClosing stops a CloseWindow change raised
 * during that close from calling Close again.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using Ralvirix.ShowYou.ViewModel;

namespace Ralvirix.ShowYou.View
{
    public partial class MainWindow : Window
    {
        private readonly ViewModelLocator locator;
        private readonly MainWindowViewModel viewModel;
        private bool isClosing;

        public MainWindow(ViewModelLocator locator)
        {
            this.locator = locator;
            viewModel = locator.MainWindowViewModel;
            InitializeComponent();
            DataContext = viewModel;
            FlowDirection = viewModel.IsRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;

            // The page and dialog for an ID are the locator's "<ID>ViewModel".
            Messenger.Default.Register<PageID>(this, id => CurrentPage.Content = ViewModelOf(id));
            // ShowDialog blocks this handler until the dialog closes, and Owner ties the dialog to
            // this window.
            Messenger.Default.Register<DialogID>(this, id => new DialogWindow(ViewModelOf(id)) { Owner = this }.ShowDialog());
            viewModel.PropertyChanged += (sender, e) => {
                if (e.PropertyName == nameof(MainWindowViewModel.CloseWindow) && viewModel.CloseWindow && !isClosing)
                    Close();
            };
        }

        /// <summary>
        /// PageID.StartPage, for example, becomes "StartPageViewModel". If no property has that
        /// name, GetProperty returns null and the call throws.
        /// </summary>
        private object ViewModelOf(Enum id) => typeof(ViewModelLocator).GetProperty(id + "ViewModel").GetValue(locator);

        protected override void OnClosing(CancelEventArgs e)
        {
            // This flag is set before the command runs, so a CloseWindow change raised by Execute
            // is ignored.
            isClosing = viewModel.ClosingCommand.CanExecute(null);
            if (isClosing)
                viewModel.ClosingCommand.Execute(null);
            else
                e.Cancel = true;
            base.OnClosing(e);
        }

        private void SaveLog(object sender, RoutedEventArgs e)
        {
            var dialog = new SaveFileDialog { FileName = Path.GetFileName(Logger.Logger.LogFilePath), Filter = "Log (*.log)|*.log" };
            // ShowDialog returns a nullable bool, and both null and false mean the user cancelled.
            // A log that does not exist yet is saved as an empty file.
            if (dialog.ShowDialog(this) == true)
                File.WriteAllText(dialog.FileName, File.Exists(Logger.Logger.LogFilePath) ? File.ReadAllText(Logger.Logger.LogFilePath) : string.Empty);
        }
    }
}
