/*
 * Stand-in for the Android runtime member that Resource.designer.cs calls. Xamarin.Android
 * renumbers resource ids here; the console head has no Android resources, so it does nothing.
 */
namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues()
		{
		}
	}
}
