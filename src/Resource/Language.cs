using System;
using System.Globalization;
using System.Linq;
using Optional;
using Optional.Collections;

namespace Ralvirix.ShowYou.Resource
{
    /// <summary>
    /// The language the user asked for on the command line; without one, the UI culture's.
    /// </summary>
    public static class Language
    {
        private static Option<CultureInfo> userSpecifiedCulture = Option.None<CultureInfo>();

        /// <summary>
        /// An unknown culture name is logged and ignored.
        /// </summary>
        public static void SetUserSpecifiedLanguageName(string name)
        {
            CultureInfo.GetCultures(CultureTypes.AllCultures)
                .FirstOrNone(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                .Match(
                    culture => userSpecifiedCulture = culture.Some(),
                    () => Logger.Logger.Error($"Unknown language name: {name}"));
        }

        public static bool IsRightToLeft => userSpecifiedCulture.ValueOr(CultureInfo.CurrentUICulture).TextInfo.IsRightToLeft;
    }
}
