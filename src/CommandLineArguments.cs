/*
 * Stores positional command-line arguments in static state: the first is the print queue name, the
 * second a user-chosen language name, and any further ones are ignored.
 */
namespace Ralvirix.ShowYou.ViewModel
{
	using System.Linq;

	using Optional;
	using Resource = Ralvirix.ShowYou.Resource;

	public class CommandLineArguments
	{
		public static Option<string> PrintQueueName { get; private set; } = Option.None<string>();

		public static void Set(string[] args) {
			if (1 <= args.Count()) {
				// SomeNotNull leaves the option empty for a null argument instead of wrapping
				// null.
				PrintQueueName = args[0].SomeNotNull();
				if (2 <= args.Count()) {
					Resource::Language.SetUserSpecifiedLanguageName(args[1]);
				}
			}
		}
	}
}
