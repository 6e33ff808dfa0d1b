/*
 * Contract for reading a file's whole text, resolved to JsonReader.
 */
using WPF.SphinX.Utility.Data.Impl;
using WPF.SphinX.Utility.Ioc;

namespace WPF.SphinX.Utility.Data
{
    [Resolve(typeof (JsonReader))]
    public interface IJsonReader
    {
        string Read(string jsonFilePath);
    }
}
