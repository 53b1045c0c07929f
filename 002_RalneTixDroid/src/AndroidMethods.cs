/*
 * Closing the app: on Android the activity finishes; the head ends the program.
 */
using System;

namespace RalneTix.Droid
{
	public class AndroidMethods : IAndroidMethods
	{
		/// <summary>
		/// How the program ends; a host that must keep running may hand in its own.
		/// </summary>
		public static Action<int> Exit = Environment.Exit;

		public void CloseApp()
		{
			Exit(0);
		}
	}
}
