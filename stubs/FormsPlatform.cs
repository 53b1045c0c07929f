/*
 * Plain stand-in for the Xamarin.Forms platform that Forms.Init would set up on a device: platform
 * services and the system resources provider. It lets pages be created and laid out without a
 * screen. Main-thread calls run at once on the calling thread, timers run on the thread pool, and
 * sizes of native views are zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Headless
{
	public static class HeadlessForms
	{
		/// <summary>
		/// Call once, before the first page or Application is created.
		/// </summary>
		static bool initialized;

		public static void Init()
		{
			if (initialized)
				return;
			initialized = true;
			Device.PlatformServices = new HeadlessPlatformServices();
			Device.Info = new HeadlessDeviceInfo();
			DependencyService.Register<ISystemResourcesProvider, HeadlessResourcesProvider>();
		}
	}

	class HeadlessDeviceInfo : DeviceInfo
	{
		public override Size PixelScreenSize => new Size(1080, 1920);
		public override Size ScaledScreenSize => new Size(360, 640);
		public override double ScalingFactor => 3;
	}

	class HeadlessResourcesProvider : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources() => new ResourceDictionary();
	}

	class HeadlessTicker : Ticker
	{
		Timer timer;

		protected override void EnableTimer() => timer = new Timer(_ => SendSignals(), null, 0, 16);

		protected override void DisableTimer() => timer?.Dispose();
	}

	class HeadlessPlatformServices : IPlatformServices
	{
		public bool IsInvokeRequired => false;

		public string RuntimePlatform => Device.Android;

		public OSAppTheme RequestedTheme => OSAppTheme.Light;

		public void BeginInvokeOnMainThread(Action action) => action();

		public Ticker CreateTicker() => new HeadlessTicker();

		public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

		public string GetHash(string input) => Convert.ToHexString(MD5.HashData(System.Text.Encoding.UTF8.GetBytes(input)));

		string IPlatformServices.GetMD5Hash(string input) => GetHash(input);

		public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size)
			{
				case NamedSize.Micro: return 10;
				case NamedSize.Small: return 12;
				case NamedSize.Large: return 22;
				default: return 14;
			}
		}

		public Color GetNamedColor(string name) => Color.Default;

		public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));

		public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);

		public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

		public void OpenUriAction(Uri uri)
		{
		}

		public void QuitApplication()
		{
		}

		public void StartTimer(TimeSpan interval, Func<bool> callback)
		{
			Timer timer = null;
			timer = new Timer(_ =>
			{
				if (!callback())
					timer.Dispose();
			}, null, interval, interval);
		}
	}
}
