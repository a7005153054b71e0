namespace Ralvirix.ShowYou.ViewModel
{
    /// <summary>
    /// 各 ID は ViewModelLocator の以下のプロパティに対応する。
    /// \nPageID.StartPage : "StartPageViewModel"
    /// \nPageID.PreparingPage : "PreparingPageViewModel"
    /// \nPageID.PrintQueueSelectionPage : "PrintQueueSelectionPageViewModel"
    /// \nPageID.DiagnosingPage : "DiagnosingPageViewModel"
    /// \nPageID.IPAddressConfirmationPage : "IPAddressConfirmationPageViewModel"
    /// \nPageID.SolvableProblemFoundPage : "SolvableProblemFoundPageViewModel"
    /// \nPageID.UnsolvableProblemFoundPage : "UnsolvableProblemFoundPageViewModel"
    /// \nPageID.UnverifiableProblemFoundPage : "UnverifiableProblemFoundPageViewModel"
    /// \nPageID.DetailedSolutionPage : "DetailedSolutionPageViewModel"
    /// \nPageID.IPAddressSpecificationPage : "IPAddressSpecificationPageViewModel"
    /// \nPageID.SolvingPage : "SolvingPageViewModel"
    /// \nPageID.CompletionPage : "CompletionPageViewModel"
    /// \nPageID.OtherProblemsPage : "OtherProblemsPageViewModel"
    /// </summary>
    public enum PageID
    {
        /// <summary>
        /// Each name plus "ViewModel" must equal a ViewModelLocator property; renaming one side
        /// breaks the lookup.
        /// </summary>
        StartPage,
        PreparingPage,
        PrintQueueSelectionPage,
        DiagnosingPage,
        IPAddressConfirmationPage,
        SolvableProblemFoundPage,
        UnsolvableProblemFoundPage,
        UnverifiableProblemFoundPage,
        DetailedSolutionPage,
        IPAddressSpecificationPage,
        /// <summary>
        /// Reached to apply a fix; leaves to DiagnosingPage, PreparingPage, a problem page or
        /// CompletionPage depending on the result.
        /// </summary>
        SolvingPage,
        /// <summary>
        /// Also the target for a suspended or unrecognized solve response.
        /// </summary>
        CompletionPage,
        OtherProblemsPage,
    }
}
