using System.Configuration;
using Optional;

namespace Ralvirix.ShowYou.Model.FAQ
{
    /// <summary>
    /// Help and contact pages, configured in the application settings as "FAQURL.&lt;ID&gt;".
    /// </summary>
    public static class FAQURL
    {
        public enum ID
        {
            ContactUs,
            Requests,
            IPAddressChange,
            PrinterDoesNotIdentifiedCorrectlyOnPC,
            Other,
        }

        /// <summary>
        /// None when the setting is missing or empty.
        /// </summary>
        public static Option<string> Get(ID id)
            => ConfigurationManager.AppSettings["FAQURL." + id].SomeWhen(url => !string.IsNullOrEmpty(url));
    }
}
