using System;
using System.IO;
using RalneTix.Droid;
using Xamarin.Forms;

namespace RalneTix.Tests
{
	/// <summary>
	/// Starts the App as the head does, with the local application data folder in a temp dir.
	/// </summary>
	static class TestApp
	{
		static TestApp()
		{
			string dir = Path.Combine(Path.GetTempPath(), "ralnetix-tests-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
			Program.Init();
		}

		public static MainPage Start()
		{
			var app = new App();
			Application.Current = app;
			return (MainPage)app.MainPage;
		}
	}
}
