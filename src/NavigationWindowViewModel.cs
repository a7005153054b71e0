/*
 * Hosts a window's pages and dialogs and switches between them by ID. Pages are registered with
 * AddPage, which gives each page callbacks for navigating, opening dialogs and closing, so pages
 * never reference the window directly. Navigate hides the current page, shows the target,
 * refreshes whether closing is allowed and broadcasts the new page ID through the default
 * messenger. Closing only raises the CloseWindow flag for the view to act on.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Ralvirix.ShowYou.Resource;
using System.Collections.Generic;
using System.Linq;
using Optional.Collections;

namespace Ralvirix.ShowYou.ViewModel
{
    public abstract class NavigationWindowViewModel : ViewModelBase
    {
        private readonly PageID startPageID;

        public WindowID ID { get; }

        public string Title { get; }

        public RelayCommand ClosingCommand { get; }

        public PageID CurrentPageID
        {
            get { return GetPropertyValue(startPageID); }
            private set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Only ever set to true, by Close.
        /// </summary>
        public bool CloseWindow
        {
            get { return GetPropertyValue(false); }
            private set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Updated on each navigation from the newly shown page and used as the can-execute rule of
        /// ClosingCommand.
        /// </summary>
        public bool CanClose
        {
            get { return GetPropertyValue(true); }
            private set { SetPropertyValue(value); }
        }

        public bool IsRightToLeft { get; }

        private List<PageViewModel> pages;
        private List<DialogViewModel> dialogs;

        protected NavigationWindowViewModel(WindowID id, string title, PageID startPageID)
        {
            ID = id;
            Title = title;
            this.startPageID = startPageID;
            ClosingCommand = new RelayCommand(Close, () => CanClose);
            pages = new List<PageViewModel>();
            dialogs = new List<DialogViewModel>();
            IsRightToLeft = Language.IsRightToLeft;
        }

        public void Start()
        {
            Navigate(startPageID);
        }

        public void AddPage(PageViewModel page)
        {
            pages.Add(page);
            page.SetNavigationCallback(Navigate);
            page.SetShowDialogCallback(ShowDialog);
            page.SetCloseCallback(Close);
        }

        public void AddDialog(DialogViewModel dialog)
        {
            dialogs.Add(dialog);
        }

        /// <summary>
        /// Expects pages for both the current and the target ID to have been added. On the first
        /// call from Start, the current ID is still the start page, so that page is hidden and then
        /// shown again.
        /// </summary>
        public void Navigate(PageID pageID)
        {
            var page = pages.FirstOrDefault(p => p.ID == CurrentPageID);
            page.Hide();

            CurrentPageID = pageID;

            page = pages.FirstOrDefault(p => p.ID == CurrentPageID);
            page.Show();
            CanClose = page.CanClose();

            // Sent after the switch, so receivers observe the page that is now current.
            Messenger.Default.Send(pageID);
        }

        public void ShowDialog(DialogID dialogID)
        {
            dialogs.FirstOrNone(d => d.ID == dialogID).MatchSome(dialog => dialog.Show());
            // Broadcast even when no registered dialog has that ID.
            Messenger.Default.Send(dialogID);
        }

        public void Close()
        {
            CloseWindow = true;
        }
    }
}
