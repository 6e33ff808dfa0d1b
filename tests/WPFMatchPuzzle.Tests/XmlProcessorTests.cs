/*
 * Checks the static XmlProcessor level settings read from AppConfig.xml. TotalLevel must read
 * "200", while CurrentLevel is written twice and read back each time.
 */
using WPF_MatchPuzzle.Common;
using Xunit;

namespace WPF_MatchPuzzle.Tests
{
    /// <summary>
    /// Works on the AppConfig.xml copied beside the program, and puts CurrentLevel back after.
    /// </summary>
    public class XmlProcessorTests
    {
        [Fact]
        public void ShippedSettingsAreReadAndCurrentLevelIsSaved()
        {
            string shipped = XmlProcessor.GetCurrentLevel();
            Assert.Equal("200", XmlProcessor.GetTotalLevel());
            try
            {
                // "1000" is above TotalLevel and is still stored and read back unchanged, so the
                // setter does no range check.
                XmlProcessor.SetCurrentLevel("1000");
                Assert.Equal("1000", XmlProcessor.GetCurrentLevel());
                XmlProcessor.SetCurrentLevel("8");
                Assert.Equal("8", XmlProcessor.GetCurrentLevel());
                // Read again to show that writing CurrentLevel leaves TotalLevel untouched.
                Assert.Equal("200", XmlProcessor.GetTotalLevel());
            }
            finally
            {
                XmlProcessor.SetCurrentLevel(shipped);
            }
        }
    }
}
