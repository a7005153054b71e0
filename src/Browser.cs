/*
 * Passes a URL to Process.Start and disposes the returned object at once; any exception is logged
 * rather than rethrown, so callers never see a failure.
 */
namespace Ralvirix.ShowYou.ViewModel
{
	using System.Diagnostics;

	using Logger = Ralvirix.ShowYou.Logger;


	internal static class Browser
	{
		public static void Open(string url)
		{
			try {
				using (var process = Process.Start(url)) {
					// ブラウザが何度も立ち上がらないようにプロセスの起動だけを行い、特に何もしないようにする
				}
			}
			catch {
				Logger::Logger.Error("Exception has occurred");
			}
		}
	}
}
