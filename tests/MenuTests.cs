using Xunit;

namespace Garsara.Tests {
    public class MenuTests {
        [Fact]
        public void BootReachesTheMenu() {
            var play = new Play();
            string output = play.Run("wait 6; show CashText; show VersionText; show GameTitleText");
            Assert.Contains("Bass Tournament v1.0 loaded on LinuxPlayer", output);
            Assert.Contains("CashText: $400", output);
            Assert.Contains("No purchases found, using default", output);
        }
    }
}
