/*
 * Dialog model for a plain message: subclasses set Message, and its Close button always closes
 * through the inherited Close.
 */
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Resource;
using static Ralvirix.ShowYou.Resource.ResourceManager;

namespace Ralvirix.ShowYou.ViewModel
{
    public class MessageDialogViewModel : DialogViewModel
    {
        public string Message
        {
            get { return GetPropertyValue(string.Empty); }
            protected set { SetPropertyValue(value); }
        }

        public ButtonViewModel CloseButton { get; }

        public MessageDialogViewModel(ProblemSolverAPI problemSolver, DialogID id, string title) : 
            base(problemSolver, id, title)
        {
            // The always-true predicate keeps the Close button enabled whatever the message.
            CloseButton = new ButtonViewModel(Wording.Close, Close, () => true);
        }
    }
}
