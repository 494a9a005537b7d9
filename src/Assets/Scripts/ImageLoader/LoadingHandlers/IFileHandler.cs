/*
 * Declares a contract for opening a file given its name.
 */
namespace Assets.Scripts.ImageLoader.LoadingHandlers
{
	internal interface IFileHandler
	{
		void OpenFile(string name);
	}
}
