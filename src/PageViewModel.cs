/*
 * Base for every page of the navigation window. It holds the shared problem solver, the page
 * title, the target print queue display and the version, back-to-top and close buttons. Pages
 * register actions with AddShowImpl; Show runs them in registration order, so the base's
 * print-queue action always runs before a subclass's actions. Pages also register receivers keyed
 * by a problem-solver property name; when that property changes, the receiver is queued on the UI
 * dispatcher. Navigation, dialog and close requests go through callbacks the hosting window sets,
 * and they do nothing until those are set.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Resource;
using static Ralvirix.ShowYou.Resource.ResourceManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Optional;
using Optional.Collections;

namespace Ralvirix.ShowYou.ViewModel
{
    public abstract class PageViewModel : ViewModelBase
    {
        protected readonly ProblemSolverAPI ProblemSolver;
        private readonly bool canClose;
        private readonly bool canRestart;
        private readonly bool canOpenVersionInformation;

        /// <summary>
        /// None until the hosting window calls the matching setter; the Navigate, ShowDialog and
        /// Close helpers are no-ops while these are None.
        /// </summary>
        private Option<Action<PageID>> navigationCallback = Option.None<Action<PageID>>();
        private Option<Action<DialogID>> showDialogCallback = Option.None<Action<DialogID>>();
        private Option<Action> closeCallback = Option.None<Action>();

        private List<Action> showImpl = new List<Action>();
        /// <summary>
        /// Keyed by problem-solver property name; one receiver per name.
        /// </summary>
        private IDictionary<string, Action> responseReceivers = new Dictionary<string, Action>();

        public PageID ID { get; }

        public bool IsShown
        {
            get { return GetPropertyValue(false); }
            protected set { SetPropertyValue(value); }
        }

        public string Title
        {
            get { return GetPropertyValue(string.Empty); }
            protected set { SetPropertyValue(value); }
        }

        public string TargetPrintQueueLabel
        {
            get { return GetPropertyValue(string.Empty); }
            protected set { SetPropertyValue(value); }
        }

        public string TargetPrintQueue
        {
            get { return GetPropertyValue(string.Empty); }
            protected set { SetPropertyValue(value); }
        }

        public ButtonViewModel VersionInformationButton { get; }

        public ButtonViewModel BackToTopButton { get; }

        public ButtonViewModel CloseButton { get; }

        public bool IsRightToLeft { get; }

        protected PageViewModel(
            ProblemSolverAPI problemSolver, PageID id, string title, 
            bool canClose, bool canRestart = true, bool canOpenVersionInformation = true)
        {
            ProblemSolver = problemSolver;
            // Subscribed once for the page's lifetime; every property change of the solver is
            // checked against the registered receivers.
            ProblemSolver.PropertyChanged += ReceiveResponse;
            ID = id;
            Title = title;
            this.canClose = canClose;
            this.canRestart = canRestart;
            this.canOpenVersionInformation = canOpenVersionInformation;

            VersionInformationButton = new ButtonViewModel(
                Wording.VersionInformation,
                () => ShowDialog(DialogID.VersionInformationDialog),
                () => canOpenVersionInformation
            );
            BackToTopButton = new ButtonViewModel(Wording.BackToTopButtonLabel, BackToTop, () => canRestart);
            // Passes the CanClose method itself, so the button reads the fixed canClose flag.
            CloseButton = ButtonViewModel.CloseButton(Close, CanClose);

            // Registered first, so it runs at the start of every Show: a selected queue fills both
            // label and name, and no queue blanks both.
            AddShowImpl(() => ProblemSolver.TargetPrintQueue.Match(q =>
                {
                    TargetPrintQueueLabel = Wording.TargetPrintQueue(string.Empty);
                    TargetPrintQueue = q.Name;
                },
                () =>
                {
                    TargetPrintQueueLabel = string.Empty;
                    TargetPrintQueue = string.Empty;
                })
            );
            IsRightToLeft = Language.IsRightToLeft;
        }

        public void Show()
        {
            IsShown = true;
            // Actions run in the order they were added, base constructor first.
            showImpl.ForEach(a => a());
        }

        public void Hide()
        {
            IsShown = false;
        }

        public bool CanClose()
        {
            return canClose;
        }

        public void SetNavigationCallback(Action<PageID> callback)
        {
            // SomeNotNull maps a null callback to None, turning later calls into no-ops.
            navigationCallback = callback.SomeNotNull();
        }

        public void SetShowDialogCallback(Action<DialogID> callback)
        {
            showDialogCallback = callback.SomeNotNull();
        }

        public void SetCloseCallback(Action callback)
        {
            closeCallback = callback.SomeNotNull();
        }

        protected void Navigate(PageID pageID)
        {
            navigationCallback.MatchSome(navigate => navigate(pageID));
        }

        protected void ShowDialog(DialogID dialogID)
        {
            showDialogCallback.MatchSome(showDialog => showDialog(dialogID));
        }

        protected void Close()
        {
            closeCallback.MatchSome(close => close());
        }

        /// <summary>
        /// Resets the solver before navigating, so the start page is shown against fresh solver
        /// state.
        /// </summary>
        protected void BackToTop()
        {
            ProblemSolver.Reset();
            Navigate(PageID.StartPage);
        }

        protected void AddShowImpl(Action action)
        {
            showImpl.Add(action);
        }

        /// <summary>
        /// Dictionary.Add throws if the same response name is registered twice on one page.
        /// </summary>
        protected void ReceiveResponse(string responseName, Action receiver)
        {
            responseReceivers.Add(responseName, receiver);
        }

        private void ReceiveResponse(object sender, PropertyChangedEventArgs e)
        {
            // BeginInvoke queues the receiver on the UI thread and returns at once, so the
            // receiver runs after the change handler finishes, whichever thread raised it.
            responseReceivers.GetValueOrNone(e.PropertyName).MatchSome(receiver => Application.Current.Dispatcher.BeginInvoke(receiver));
        }

        /// <summary>
        /// One-based position of the current problem: with two problems in history it returns 3.
        /// </summary>
        protected int GetCurrentProblemIndex()
        {
            return ProblemSolver.ProblemHistory.Count + 1;
        }
    }
}
