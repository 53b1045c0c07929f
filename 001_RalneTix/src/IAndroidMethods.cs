/*
 * Declares a single platform call that closes the running app.
 */
namespace RalneTix
{
	public interface IAndroidMethods
	{
		void CloseApp();
	}
}
