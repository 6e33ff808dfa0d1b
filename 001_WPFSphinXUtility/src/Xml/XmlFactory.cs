/*
 * Hands out one shared IXmlHelper, created on first request.
 */
using WPF.SphinX.Utility.Xml.Impl;

namespace WPF.SphinX.Utility.Xml
{
    /// <summary>
    ///     创建XMLConfiger对象
    /// </summary>
    public class XmlFactory
    {
        private static IXmlHelper instance;

        /// <summary>
        ///     获取配置操作由OBj
        /// </summary>
        public static IXmlHelper Instance
        {
            get
            {
                if (instance == null)
                    instance = new XmlHelper("AppConfig.xml");
                return instance;
            }
        }

        /// <summary>
        /// The file name counts only on the first call to either accessor; later calls return the
        /// existing helper whatever name is passed. Instance uses AppConfig.xml.
        /// </summary>
        public static IXmlHelper GetInstance(string fileName)
        {
            if (instance == null)
                instance = new XmlHelper(fileName);
            return instance;
        }
    }
}
