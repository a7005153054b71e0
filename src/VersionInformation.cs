/*
 * Holds process-wide version and license texts; SetValue formats the version through the wording
 * resource and stores the license as given, and both stay none until it is called.
 */
using Ralvirix.ShowYou.Model.API;
using Wording = Ralvirix.ShowYou.Resource.ResourceManager.Wording;
using Optional;
using Optional.Collections;

namespace Ralvirix.ShowYou.ViewModel
{
    public static class VersionInformation
    {
        public static Option<string> ProductVersion { get; private set; }

        public static Option<string> OSSLicense { get; private set; }

        public static void SetValue(Option<string> productVersion, Option<string> ossLicense)
        {
            ProductVersion = productVersion.Map(v => Wording.VersionInformation_Version(v));
            OSSLicense = ossLicense;
        }
    }
}
