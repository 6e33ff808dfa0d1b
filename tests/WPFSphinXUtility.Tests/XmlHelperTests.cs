/*
 * Checks that XmlHelper keeps settings in the file it is given, so a new instance on the same path
 * reads what an earlier one set. Missing keys give the type's default: null for string, 0 for int.
 * Two files keep separate settings.
 */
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
            // A GUID file name gives each run a file that does not exist yet.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            new XmlHelper(path).Set("PlayerName", "Sphinx");

            var reopened = new XmlHelper(path);

            Assert.Equal("Sphinx", reopened.Get<string>("PlayerName"));
            Assert.Null(reopened.Get<string>("Missing"));
            // The stored string can't be turned into a Uri, and that mismatch surfaces as
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => reopened.Get<Uri>("PlayerName"));
        }

        [Fact]
        public void IntIsReadBackAfterReloadAndFilesKeepTheirOwnSettings()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            new XmlHelper(path).Set("CurrentLevel", 7);

            Assert.Equal(7, new XmlHelper(path).Get<int>("CurrentLevel"));
            new XmlHelper(missing).Set("TotalLevel", 200);
            // This file only ever received TotalLevel, so CurrentLevel is missing and reads as 0;
            // the next line checks the reverse case for the first file.
            Assert.Equal(0, new XmlHelper(missing).Get<int>("CurrentLevel"));
            Assert.Equal(0, new XmlHelper(path).Get<int>("TotalLevel"));
        }
    }
}
