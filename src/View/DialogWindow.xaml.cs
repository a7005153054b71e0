using System.ComponentModel;
using System.Windows;
using Ralvirix.ShowYou.ViewModel;

namespace Ralvirix.ShowYou.View
{
    /// <summary>
    /// A modal window for a dialog view model; it closes when the view model's CloseWindow turns true.
    /// </summary>
    public partial class DialogWindow : Window
    {
        public DialogWindow(object dialog)
        {
            InitializeComponent();
            var viewModel = (DialogViewModel)dialog;
            DataContext = viewModel;
            FlowDirection = viewModel.IsRightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
            PropertyChangedEventHandler closeWhenAsked = (sender, e) => {
                if (e.PropertyName == nameof(DialogViewModel.CloseWindow) && viewModel.CloseWindow)
                    Close();
            };
            viewModel.PropertyChanged += closeWhenAsked;
            Closed += (sender, e) => viewModel.PropertyChanged -= closeWhenAsked;
        }
    }
}
