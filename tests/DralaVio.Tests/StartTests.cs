/*
 * Boots a Device with no API and checks that start-up ends on the sign-in page with its switch and
 * Sign in item.
 */
using System.Linq;
using DralaVio.Pages;
using Xunit;

namespace DralaVio.Tests
{
    public class StartTests
    {
        [Fact]
        public void BootsThroughSplashAndMainActivityToTheSignInPage()
        {
            using var device = new Device(withApi: false);
            device.Boot();
            Assert.Equal("MainActivity", device.Host.Activity.GetType().Name);
            Assert.IsType<LoginPage>(device.Host.CurrentPage);
            Assert.Contains(device.Host.Items, i => i.Kind == "switch");
            // Looks up the Sign in item by its label; the returned number is not used.
            device.N("Sign in");
        }
    }
}
