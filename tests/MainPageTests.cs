using System.Linq;
using Xunit;

namespace RalneTix.Tests
{
	public class MainPageTests
	{
		[Fact]
		public void StartShowsSidebar()
		{
			var main = TestApp.Start();
			Assert.Equal(6, main.MenuItems.Count());
		}
	}
}
