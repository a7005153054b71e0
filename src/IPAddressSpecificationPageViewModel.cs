/*
 * Drives the page where the user picks the printer IP address to apply, either from the printers
 * reported in the problem info or by typing one. Each time the page is shown, it rebuilds the
 * printer list and preselects the first printer. If no printer is listed, it switches to typed
 * input. The typed text is parsed on every change into a stored optional address. Every change of
 * selection mode, selected printer or typed text re-evaluates the Solve button. Solve passes the
 * chosen address to the problem solver and moves to the solving page.
 */
using GalaSoft.MvvmLight;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Model.FAQ;
using Ralvirix.ShowYou.Model.Type;
using Ralvirix.ShowYou.Resource;
using static Ralvirix.ShowYou.Resource.ResourceManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using Optional;
using Optional.Collections;

namespace Ralvirix.ShowYou.ViewModel
{
    public class IPAddressSpecificationPageViewModel : PageViewModel
    {
        public string Description { get; } = Wording.IPAddressSpecificationPageDescription;

        /// <summary>
        /// Defaults to SelectFromList, but the setter falls back to Input whenever the printer list
        /// is empty. That means AvailablePrinters must already hold the new list before this is
        /// set.
        /// </summary>
        public IPAddressSpecificationMethod IPAddressSpecificationMethod
        {
            get { return GetPropertyValue(IPAddressSpecificationMethod.SelectFromList); }
            set
            {
                // A request for SelectFromList with zero printers is stored as Input, so the Solve
                // check never waits on a list the user cannot pick from.
                SetPropertyValue(AvailablePrinters.Any() ? value : IPAddressSpecificationMethod.Input);
                SolveButton.Command.RaiseCanExecuteChanged();
            }
        }

        public string RadioButtonBySelectionLabel { get; } = Wording.RadioButtonBySelectionLabel;

        public string RadioButtonByTypingLabel { get; } = Wording.RadioButtonByTypingLabel;

        public bool ExistsAvailablePrinter
        {
            get { return GetPropertyValue(false); }
            private set { SetPropertyValue(value); }
        }

        public IEnumerable<PrinterViewModel> AvailablePrinters
        {
            get { return GetPropertyValue(Enumerable.Empty<PrinterViewModel>()); }
            private set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Reference-compared against PrinterViewModel.NullObject by the Solve button, so only a
        /// real entry from the list enables solving in list mode.
        /// </summary>
        public PrinterViewModel SelectedPrinter
        {
            get { return GetPropertyValue(PrinterViewModel.NullObject); }
            set
            {
                SetPropertyValue(value);
                SolveButton.Command.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Holds the parsed form of IPAddressString and is kept in step by that property's setter;
        /// None while the text is not a valid address.
        /// </summary>
        private Option<IPAddress> specifiedIPAddress = Option.None<IPAddress>();

        public string IPAddressString
        {
            get { return GetPropertyValue(string.Empty); }
            set
            {
                // Parsed before the text is stored, so the Solve check triggered just below
                // already sees the address for the new text.
                specifiedIPAddress = ToIPAddress(value);
                SetPropertyValue(value);
                SolveButton.Command.RaiseCanExecuteChanged();
            }
        }

        private Option<IPAddress> ToIPAddress(string ipAddressString)
        {
            var result = Option.None<IPAddress>();
            IPAddress value;
            if (IPAddress.TryParse(ipAddressString, out value) &&
                Regex.IsMatch(ipAddressString, @"^(([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$")
            ) {
                result = value.Some();
            }
            return result;
        }

        public bool NeedFAQButton
        {
            get { return GetPropertyValue(false); }
            private set { SetPropertyValue(value); }
        }

        public ButtonViewModel FAQButton { get; }

        public ButtonViewModel SolveButton { get; }

        public IPAddressSpecificationPageViewModel(ProblemSolverAPI problemSolver) : base(problemSolver, PageID.IPAddressSpecificationPage, Wording.IPAddressSpecificationPageTitle, true, canRestart: false)
        {
            FAQButton = new ButtonViewModel(
                Wording.BrowseButtonLabelDetailedProcedure,
                () => FAQURL.Get(FAQURL.ID.IPAddressChange).MatchSome(url => Browser.Open(url)),
                () => FAQURL.Get(FAQURL.ID.IPAddressChange).HasValue
            );
            // Evaluated once here, so the FAQ button's visibility reflects whether the IP-change
            // FAQ link existed at construction.
            NeedFAQButton = FAQButton.Command.CanExecute(null);

            SolveButton = new ButtonViewModel(
                Wording.SolveButtonLabel,
                () =>
                {
                    // In list mode the address comes from the selected printer; if it has no
                    // entity, nothing is passed, but navigation still happens.
                    if (IPAddressSpecificationMethod == IPAddressSpecificationMethod.SelectFromList)
                    {
                        SelectedPrinter.Entity.MatchSome(printer =>
                            problemSolver.SpecifyNewIPAddress(printer.IPAddress));
                    }
                    else
                    {
                        specifiedIPAddress.MatchSome(ip =>
                            problemSolver.SpecifyNewIPAddress(ip));
                    }
                    Navigate(PageID.SolvingPage);
                },
                () => IPAddressSpecificationMethod == IPAddressSpecificationMethod.SelectFromList
                        ? SelectedPrinter != PrinterViewModel.NullObject
                        : specifiedIPAddress.HasValue
            );

            // Runs on every show, after the base class's print-queue action.
            AddShowImpl(() =>
            {
                // Without problem info the previous list is left in place; with it, the list is
                // rebuilt into a concrete List so Any and FirstOrNone see a stable collection.
                ProblemSolver.ProblemInfo.Map(p => p.AvailablePrinters).MatchSome(printers => AvailablePrinters = printers.Select(printer => PrinterViewModel.Create(printer)).ToList());
                AvailablePrinters.FirstOrNone().Match(
                    printer =>
                    {
                        // The printer is selected before the mode is set, so the Solve check run
                        // by the mode setter sees a valid selection.
                        SelectedPrinter = printer;
                        IPAddressSpecificationMethod = IPAddressSpecificationMethod.SelectFromList;
                        ExistsAvailablePrinter = true;
                    },
                    () =>
                    {
                        SelectedPrinter = PrinterViewModel.NullObject;
                        IPAddressSpecificationMethod = IPAddressSpecificationMethod.Input;
                        ExistsAvailablePrinter = false;
                    }
                );
                // Clears any typed text from an earlier visit and, through the setter, resets the
                // parsed address to None.
                IPAddressString = string.Empty;
            });
        }
    }
}
