/*
 * Reads the title, message and right-to-left flag for the already-running message box from
 * resources once, when the type is initialised, so later changes to those resources are not picked
 * up.
 */
namespace Ralvirix.ShowYou.ViewModel
{
	using Resource = Ralvirix.ShowYou.Resource;

	public static class AlreadyRunningMessageBoxInformation
	{
		public static readonly string Title = Resource::ResourceManager.Wording.AlreadyRunningMessageBoxTitle;
		public static readonly string Message = Resource::ResourceManager.Wording.AlreadyRunningMessageBoxMessage;
		public static readonly bool IsRightToLeft = Resource::Language.IsRightToLeft;
	}
}
