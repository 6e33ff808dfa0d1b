/*
 * Converts a T to indented JSON text and back, against either a file path or a caller's stream.
 * All four methods use one settings object that writes no type names, so values typed as object
 * come back as plain JSON values rather than their original classes. Both reading methods swallow
 * parse errors instead of throwing.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace WPF.SphinX.Utility.Serialization.Impl
{
    /// <summary>
    ///     json serializer.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class JsonSerializationHelper<T> : ISerializationHelper<T>
    {
        private const int BYTES_READ = 1024;

        private static JsonSerializerSettings _setting = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.None
        };

        /// <summary>
        ///     Serialize
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="data"></param>
        public void Serialize(string fileName, T data)
        {
            // Serialized before the file is opened, so a failure leaves the old file as it was
            var json = JsonConvert.SerializeObject(data, Formatting.Indented, _setting);

            // FileMode.Create truncates an existing file or makes a new one.
            using (Stream sw = File.Open(fileName, FileMode.Create))
            {
                using (TextWriter tw = new StreamWriter(sw))
                {
                    tw.Write(json);
                }
            }
        }

        /// <summary>
        ///     Deserialize
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="data"></param>
        public void Deserialize(string fileName, ref T data)
        {
            // Opened outside the try, so a missing file still throws; only the parse errors below
            // are swallowed, and they leave data unchanged.
            using (Stream sr = File.Open(fileName, FileMode.Open))
            {
                try
                {
                    using (TextReader tr = new StreamReader(sr))
                    {
                        data = JsonConvert.DeserializeObject<T>(tr.ReadToEnd(), _setting);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        ///     Serialize
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="data"></param>
        public void Serialize(Stream stream, T data)
        {
            var json = JsonConvert.SerializeObject(data, Formatting.Indented, _setting);

            // Disposing the writer flushes it and also closes the caller's stream.
            using (TextWriter tw = new StreamWriter(stream))
            {
                tw.Write(json);
            }
        }

        /// <summary>
        ///     Deserialize
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public T Deserialize(Stream stream)
        {
            // Returned as is when reading or parsing fails, e.g. null for a class T.
            var data = default(T);

            try
            {
                // The reader closes the stream when it is disposed.
                using (TextReader tr = new StreamReader(stream))
                {
                    data = JsonConvert.DeserializeObject<T>(tr.ReadToEnd(), _setting);
                }
            }
            catch (Exception)
            {
            }

            return data;
        }
    }
}
