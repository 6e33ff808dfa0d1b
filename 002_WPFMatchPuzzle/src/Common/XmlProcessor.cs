/*
 * Reads and writes level settings kept as child elements of the root in Resource\AppConfig.xml
 * under the startup path. The public getters and the setter pass fixed element names to private
 * helpers, and those helpers open the file on every call. Values travel as strings, and each write
 * rewrites the whole document.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace WPF_MatchPuzzle.Common
{
    public class XmlProcessor
    {
        static string fileName = String.Format("{0}\\Resource\\AppConfig.xml", WPF_MatchPuzzle.Common.Consts.AppStartupPath);

        /// <summary>
        /// 读取xml的AppSetting节点
        /// </summary>
        /// <param name="elementName">读取的节点</param>
        /// <returns>节点的值</returns>
        private static string ReadSetting(string elementName)
        {

            // A missing file makes File.Open throw, and a missing element makes Element return
            // null, so reading Value throws.
            using (Stream stream = File.Open(fileName, FileMode.Open))
            {
                var xmlTree = XDocument.Load(stream);
                return xmlTree.Root.Element(elementName).Value;
            }
        }
        /// <summary>
        /// 写入xml的AppSetting节点
        /// </summary>
        /// <param name="elementName">写入的节点</param>
        /// <param name="value">节点的值</param>
        private static void WriteSetting(string elementName, string value)
        {
            using (Stream stream = File.Open(fileName, FileMode.Open, FileAccess.ReadWrite))
            {
                var xmlTree = XDocument.Load(stream);
                xmlTree.Root.Element(elementName).Value = value;
                // Setting the length to zero empties the file and moves the position back to the
                // start. Without it, Save would write after the loaded content.
                stream.SetLength(0);
                xmlTree.Save(stream);
            }
        }

        public static string GetTotalLevel()
        {
            return ReadSetting("TotalLevel");
        }

        public static string GetCurrentLevel()
        {
            return ReadSetting("CurrentLevel");
        }

        public static void SetCurrentLevel(string p)
        {
            WriteSetting("CurrentLevel", p);
        }
    }
}
