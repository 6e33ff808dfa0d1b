/*
 * Returns a file's entire contents as one string, decoded with Encoding.Default.
 */
using System.IO;
using System.Text;

namespace WPF.SphinX.Utility.Data.Impl
{
    public class JsonReader : IJsonReader
    {
        public string Read(string jsonFilePath)
        {
            // The using block closes the file even if reading throws.
            using (var sr = new StreamReader(jsonFilePath, Encoding.Default))
            {
                return sr.ReadToEnd();
            }
        }
    }
}
