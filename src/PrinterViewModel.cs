/*
 * Wraps an optional printer record with the text shown for it in printer lists. Instances come
 * only from Create or the shared NullObject, which stands for no selection.
 */
using Optional;
using Ralvirix.ShowYou.Model.API;
using Ralvirix.ShowYou.Model.Type;
using Ralvirix.ShowYou.Resource;
using static Ralvirix.ShowYou.Resource.ResourceManager;

namespace Ralvirix.ShowYou.ViewModel
{
    public class PrinterViewModel
    {
        /// <summary>
        /// Some for instances built by Create; None only for NullObject.
        /// </summary>
        public Option<PrinterInfo> Entity { get; }

        public string DisplayName { get; }

        private PrinterViewModel(Option<PrinterInfo> entity, string displayName)
        {
            Entity = entity;
            DisplayName = displayName;
        }

        internal static PrinterViewModel Create(PrinterInfo printer)
        {
            return new PrinterViewModel(
                printer.SomeNotNull(),
                Wording.PrinterInformation(printer.IPAddress.ToString(), printer.ModelName)
            );
        }

        /// <summary>
        /// A single shared instance, so callers can test for no selection by reference.
        /// </summary>
        public static readonly PrinterViewModel NullObject = new PrinterViewModel(Option.None<PrinterInfo>(), string.Empty);
    }
}
