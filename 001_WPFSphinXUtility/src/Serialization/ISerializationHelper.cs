using System.IO;

namespace WPF.SphinX.Utility.Serialization
{
    /// <summary>
    ///     serializer
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ISerializationHelper<T>
    {
        /// <summary>
        ///     Serialize
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="data"></param>
        void Serialize(string fileName, T data);

        /// <summary>
        ///     Deserialize
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="data"></param>
        void Deserialize(string fileName, ref T data);

        /// <summary>
        ///     Serialize
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="data"></param>
        void Serialize(Stream stream, T data);

        /// <summary>
        ///     Deserialize
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        T Deserialize(Stream stream);
    }
}
