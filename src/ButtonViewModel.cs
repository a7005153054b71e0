/*
 * Pairs a caption with a RelayCommand built from the given action and enablement test; CloseButton
 * is a shorthand that uses the shared close caption.
 */
namespace Ralvirix.ShowYou.ViewModel
{
	using System;

	using GalaSoft.MvvmLight.Command;

	using Resource = Ralvirix.ShowYou.Resource;


	public class ButtonViewModel
	{
		public ButtonViewModel(string label, Action execute, Func<bool> canExecute)
		{
			Label = label;
			Command = new RelayCommand(execute, canExecute);
		}

		public string Label { get; }
		public RelayCommand Command { get; }

		public static ButtonViewModel CloseButton(Action execute, Func<bool> canExecute) => new ButtonViewModel(Resource::ResourceManager.Wording.CommonCloseButtonLabel, execute, canExecute);
	}
}
