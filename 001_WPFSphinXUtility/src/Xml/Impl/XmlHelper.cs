/*
 * Keeps string-keyed settings in memory and writes them to a JSON file on every change. The
 * constructor loads the file once; a failure to open or parse it, or an empty result, leaves an
 * empty dictionary, and the next Set then overwrites the file with only the current entries.
 */
using WPF.SphinX.Utility.Serialization;
using WPF.SphinX.Utility.Serialization.Impl;

namespace WPF.SphinX.Utility.Xml.Impl
{
    /// <summary>
    ///     配置文件用的
    /// </summary>
    public class XmlHelper : IXmlHelper
    {
        /// <summary>
        /// Public, so edits made directly here reach the file only on a later Set or Save.
        /// </summary>
        public SerializableDictionary<string, object> configs;

        protected ISerializationHelper<SerializableDictionary<string, object>> serializationHelper;
        private string configFilePath;

        public XmlHelper(string configFilePath)
        {
            serializationHelper = new JsonSerializationHelper<SerializableDictionary<string, object>>();
            this.configFilePath = configFilePath;

            try
            {
                serializationHelper.Deserialize(configFilePath, ref configs);
            }
            catch
            {
                // ignored
            }

            if (configs == null)
                configs = new SerializableDictionary<string, object>();
        }

        /// <summary>
        ///     设置域值
        /// </summary>
        /// <param name="field"></param>
        /// <param name="value"></param>

        public void Set(string field, object value)
        {
            if (configs.ContainsKey(field))
                configs[field] = value;
            else
                configs.Add(field, value);
            // Every Set rewrites the whole file, so a failed write throws after the in-memory
            // value has already changed.
            Save();
        }

        /// <summary>
        ///     获取字段值
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>

        public T Get<T>(string field)
        {
            if (configs.ContainsKey(field))
            {
                object value = configs[field];
                // JSON gives numbers back as long or double, so a reloaded number is converted to T
                if (!(value is T) && (value is long || value is double) && typeof(T).IsPrimitive)
                    value = System.Convert.ChangeType(value, typeof(T));
                // Example: Set("Port", 8080) stores an int; after a reload it is a long 8080 that
                // the step above turns back into int 8080. A stored object of some class reloads
                // as a JObject, not that class, and fails here.
                if (!(value is T))
                    throw new System.ArgumentException("配置类型不匹配");
                return (T)value;
            }
            return default(T); // 返回类型的默认值，引用类型返回null，int返回0
        }

        /// <summary>
        ///     保存
        /// </summary>

        public void Save()
        {
            serializationHelper.Serialize(configFilePath, configs);
        }
    }
}
