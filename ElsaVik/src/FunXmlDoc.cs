/*
 * Reads and edits XML files stored under the application's base directory. GetXmlModelData turns a
 * whole file into a T using XmlSerializer. The static helpers load a file, find one node by an
 * XPath expression, change its text or add a child element, and save the file in place. Exceptions
 * inside these methods are caught: they are reported through ResultData, or written to
 * FunLog.Error by the static helpers.
 */
using ZalleTorModel;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ElsaVik
{
    public class FunXmlDoc
    {
        /// <summary>
        /// xml转化model
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public ResultData<T> GetXmlModelData<T>(string fileName)
        {
            try
            {
                // fileName is taken relative to BaseDirectory.
                string appDir = AppDomain.CurrentDomain.BaseDirectory + "/" + fileName;
                XmlDocument doc = new XmlDocument();
                doc.Load(appDir);
                // Reading from DocumentElement hands XmlSerializer the root element, whose name
                // must match what T expects.
                XmlNodeReader xmlNodeReader1 = new XmlNodeReader(doc.DocumentElement);
                XmlSerializer ser = new XmlSerializer(typeof(T));
                // On success, DataModel holds the object. On any failure (missing file, malformed
                // XML, or a type mismatch), Success is false and Message holds the exception text.
                return new ResultData<T>() { Success = true, DataModel = (T)ser.Deserialize(xmlNodeReader1) };
            }
            catch (Exception ex)
            {
                return new ResultData<T>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// Only checks whether xmlStr deserializes as T. The resulting object is discarded, so only
        /// Success and Message carry information.
        /// </summary>
        private ResultData<T> XmlSerializer<T>(string xmlStr)
        {
            try
            {
                using (StringReader sr = new StringReader(xmlStr))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    serializer.Deserialize(sr);
                    return new ResultData<T>() { Success = true };
                }
            }
            catch (Exception ex)
            {
                return new ResultData<T>() { Success = false, Message = ex.Message };
            }
        }

        /// <summary>
        /// 修改xml某个节点数据
        /// </summary>
        /// <param name="nodeKey">节点key</param>
        /// <param name="valStr">节点值</param>
        /// <param name="fileName">xml文件路径</param>
        /// <returns></returns>
        public static void EditXmlSingleNode(string nodeKey, string valStr, string fileName)
        {
            try
            {
                string appDir = AppDomain.CurrentDomain.BaseDirectory + "/" + fileName;
                XmlDocument doc = new XmlDocument();
                // The stream is closed right after loading, so the file is no longer held open
                // when doc.Save writes to the same path.
                FileStream fs = new FileStream(appDir, FileMode.Open);
                doc.Load(fs);
                fs.Close();
                // nodeKey is an XPath expression. If it matches nothing, xn is null and the next
                // line throws; the error is only logged, with nodeKey in front of the message.
                XmlNode xn = doc.SelectSingleNode(nodeKey);
                xn.InnerText = valStr;
                doc.Save(appDir);
            }
            catch (Exception ex)
            {
                FunLog.Error("FunXmlDoc/EditXmlSingleNode", nodeKey + ex.Message);
            }
        }

        /// <summary>
        /// 修改xml某个节点添加节点数据
        /// </summary>
        /// <param name="nodeKey">节点key</param>
        /// <param name="keyStr">新增节点key</param>
        /// <param name="valStr">节点值</param>
        /// <param name="fileName">xml文件名-文件存放exe目录</param>
        /// <returns></returns>
        public static void AddXmlSingleNode(string nodeKey, string keyStr, string valStr, string fileName)
        {
            try
            {
                string appDir = AppDomain.CurrentDomain.BaseDirectory + "/" + fileName;
                XmlDocument doc = new XmlDocument();
                FileStream fs = new FileStream(appDir, FileMode.Open);

                doc.Load(fs);
                fs.Close();
                XmlNode xn = doc.SelectSingleNode(nodeKey);
                // CreateElement only makes the element; AppendChild attaches it as the last child
                // of the matched node. Existing children with the same name are kept, so repeated
                // calls add duplicates.
                XmlElement xe = doc.CreateElement(keyStr);
                xe.InnerText = valStr;
                xn.AppendChild(xe);
                doc.Save(appDir);
            }
            catch (Exception ex)
            {
                FunLog.Error("FunXmlDoc/AddXmlSingleNode", nodeKey + ex.Message);
            }
        }
        /// <summary>
        /// 根据xml的key取值（如果key不存在则新增节点给默认值）
        /// </summary>
        /// <param name="nodeKey">节点key</param>
        /// <param name="keyStr">节点key。 新增或者更新key</param>
        /// <param name="valStr">节点值</param>
        /// <param name="fileName">xml文件名-文件存放exe目录</param>
        /// <returns></returns>
        public static string GetXmlSingleNode(string nodeKey, string keyStr, string valStr, string fileName)
        {
            try
            {
                string appDir = AppDomain.CurrentDomain.BaseDirectory + "/" + fileName;
                XmlDocument doc = new XmlDocument();
                FileStream fs = new FileStream(appDir, FileMode.Open);
                doc.Load(fs);
                fs.Close();

                XmlNode xn = doc.SelectSingleNode(nodeKey);
                // The XmlNode indexer returns the first child element named keyStr, or null if
                // there is none.
                if (xn[keyStr] != null)
                {
                    return xn[keyStr].InnerText;
                }

                // The same XPath is selected again. The new element with the default value is
                // appended and saved, so later calls find the key and return its stored text.
                XmlNode xn1 = doc.SelectSingleNode(nodeKey);
                XmlElement xe = doc.CreateElement(keyStr);
                xe.InnerText = valStr;
                xn1.AppendChild(xe);
                doc.Save(appDir);
                return valStr;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing file or an unmatched nodeKey, falls back to
                // returning the default valStr.
                FunLog.Error("FunXmlDoc/GetXmlSingleNode", nodeKey + ex.Message);
                return valStr;
            }
        }
    }
}
