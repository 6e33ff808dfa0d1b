/*
 * Round-trips data through JsonSerializationHelper, both through a file path and through streams.
 * It checks that a failed file write leaves the earlier file contents readable. It also
 * round-trips SerializableDictionary through the standard XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using WPF.SphinX.Utility.Serialization;
using WPF.SphinX.Utility.Serialization.Impl;
using Xunit;

namespace WPF.SphinX.Utility.Tests
{
    public class SerializationTests
    {
        [Fact]
        public void JsonHelperRoundTripsThroughFileAndStream()
        {
            var helper = new JsonSerializationHelper<List<string>>();
            var data = new List<string> { "3+5=9", "3+6=9" };

            string path = Path.GetTempFileName();
            helper.Serialize(path, data);
            // Starts null; the file-path Deserialize fills it through the ref parameter.
            List<string> fromFile = null;
            helper.Deserialize(path, ref fromFile);
            Assert.Equal(data, fromFile);

            var written = new MemoryStream();
            helper.Serialize(written, data);
            // ToArray copies the written bytes into a new stream positioned at 0, so reading
            // starts at the beginning without rewinding written.
            Assert.Equal(data, helper.Deserialize(new MemoryStream(written.ToArray())));
        }

        [Fact]
        public void FailedFileSerializeThrowsAndKeepsTheOldFile()
        {
            var helper = new JsonSerializationHelper<List<object>>();
            string path = Path.GetTempFileName();
            helper.Serialize(path, new List<object> { "3+5=9" });
            var looped = new List<object>();
            // The list contains itself, so serializing it cannot finish normally; any exception
            // type is accepted.
            looped.Add(looped);

            Assert.ThrowsAny<Exception>(() => helper.Serialize(path, looped));
            List<object> read = null;
            helper.Deserialize(path, ref read);
            // Reading back the first list shows the failed write neither truncated nor partly
            // overwrote the file.
            Assert.Equal(new List<object> { "3+5=9" }, read);
        }

        [Fact]
        public void DictionaryRoundTripsThroughXmlSerializer()
        {
            var dictionary = new SerializableDictionary<string, int> { { "TotalLevel", 200 }, { "CurrentLevel", 7 } };
            var serializer = new XmlSerializer(typeof(SerializableDictionary<string, int>));
            var stream = new MemoryStream();
            serializer.Serialize(stream, dictionary);
            // Serialize leaves the stream at its end and Deserialize reads from the current
            // position, so it must be rewound first.
            stream.Position = 0;

            var read = (SerializableDictionary<string, int>)serializer.Deserialize(stream);

            Assert.Equal(dictionary, read);
        }
    }
}
