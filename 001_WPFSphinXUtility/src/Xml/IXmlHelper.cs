/*
 * Contract for storing and reading named setting values of any type.
 */
namespace WPF.SphinX.Utility.Xml
{
    public interface IXmlHelper
    {
        void Set(string field, object value);

        T Get<T>(string field);
    }
}
