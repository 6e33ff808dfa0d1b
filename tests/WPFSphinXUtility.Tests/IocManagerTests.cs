/*
 * Checks that IocManager resolves IJsonReader to the JsonReader class and that Instance returns
 * one shared object. That object must return a file's text unchanged, while Create for IXmlHelper
 * must throw ArgumentException.
 */
using System;
using System.IO;
using WPF.SphinX.Utility.Data;
using WPF.SphinX.Utility.Data.Impl;
using WPF.SphinX.Utility.Ioc;
using WPF.SphinX.Utility.Xml;
using Xunit;

namespace WPF.SphinX.Utility.Tests
{
    public class IocManagerTests
    {
        [Fact]
        public void InstanceIsTheResolvedClassAndReadsTheFile()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "{\"Data\":[]}");

            Assert.IsType<JsonReader>(IocManager<IJsonReader>.Create());
            // Assert.Same checks reference identity, so a new object per access would fail here.
            Assert.Same(IocManager<IJsonReader>.Instance, IocManager<IJsonReader>.Instance);
            Assert.Equal("{\"Data\":[]}", IocManager<IJsonReader>.Instance.Read(path));
        }

        [Fact]
        public void TypeWithoutResolveAttributeThrows()
        {
            Assert.Throws<ArgumentException>(() => IocManager<IXmlHelper>.Create());
        }
    }
}
