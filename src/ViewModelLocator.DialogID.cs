namespace Ralvirix.ShowYou.ViewModel
{
    /// <summary>
    /// 各 ID は ViewModelLocator の以下のプロパティに対応する。
    /// \nDialogID.VersionInformationDialog : "VersionInformationDialogViewModel"
    /// \nDialogID.SolvedProblemsDialog : "SolvedProblemsDialogViewModel"
    /// </summary>
    public enum DialogID
    {
        /// <summary>
        /// Names must match the ViewModelLocator property names minus the "ViewModel" suffix.
        /// </summary>
        VersionInformationDialog,
        SolvedProblemsDialog,
    }
}
