/*
 * Base for dialogs: subclasses register show actions in their constructors. Show runs the actions
 * in the order they were added and then clears CloseWindow. Close sets CloseWindow, so a bound
 * view can react to it.
 */
namespace Ralvirix.ShowYou.ViewModel
{
	using System.Collections.Generic;

	using Model = Ralvirix.ShowYou.Model;
	using Resource = Ralvirix.ShowYou.Resource;


	public abstract class DialogViewModel : ViewModelBase
	{
		public DialogID ID { get; }
		public string Title { get; }

		public bool CloseWindow {
			get { return GetPropertyValue(false); }
			private set { SetPropertyValue(value); }
		}

		public bool IsRightToLeft { get; }

		protected readonly Model::API.ProblemSolverAPI ProblemSolver;

		protected DialogViewModel(Model::API.ProblemSolverAPI problemSolver, DialogID id, string title)
		{
			ProblemSolver = problemSolver;
			ID = id;
			Title = title;
			IsRightToLeft = Resource::Language.IsRightToLeft;
		}

		public void Show()
		{
			showImpl.ForEach(a => a());
			// Reset on each show so that an earlier Close does not carry over to the next display.
			CloseWindow = false;
		}

		protected void AddShowImpl(System.Action action) => showImpl.Add(action);

		protected void Close() => CloseWindow = true;

		private List<System.Action> showImpl = new List<System.Action>();
	}
}
