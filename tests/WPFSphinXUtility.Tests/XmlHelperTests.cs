using System;
using System.IO;
using WPF.SphinX.Utility.Xml.Impl;
using Xunit;

namespace WPF.SphinX.Utility.Tests
{
    public class XmlHelperTests
    {
        [Fact]
        public void SetIsReadBackByANewHelperOnTheSameFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            new XmlHelper(path).Set("PlayerName", "Sphinx");

            var reopened = new XmlHelper(path);

            Assert.Equal("Sphinx", reopened.Get<string>("PlayerName"));
            Assert.Null(reopened.Get<string>("Missing"));
            Assert.Throws<ArgumentException>(() => reopened.Get<Uri>("PlayerName"));
        }
    }
}
