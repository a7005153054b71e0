namespace Ralvirix.ShowYou.ViewModel
{
    /// <summary>
    /// 各 ID は ViewModelLocator の以下のプロパティに対応する。
    /// \nWindowID.MainWindow : "MainWindowViewModel"
    /// </summary>
    public enum WindowID
    {
        /// <summary>
        /// Must match the "MainWindowViewModel" locator property minus its suffix.
        /// </summary>
        MainWindow,
    }
}
