/*
 * Reads the retailer ID from RetailerInfo.xml and returns it in a RetailerInfo. ReadRetailer
 * builds the file's path from the folder of the process's entry assembly, not from the current
 * directory. ReadXmlNode loads the file, selects the node at /RetailerInfo/RetailerID and outputs
 * its text.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml;
using ServiceApp.YAHomePC.Data;

namespace ServiceApp.YAHomePC.Controller
{
    /// <summary>
    /// 依頼元情報読み込みコントローラー
    /// </summary>
    public class RetailerInfoController
    {
        #region 定数定義

        /// <summary>
        /// 依頼元情報保存XMLファイル名
        /// </summary>
        private const String XML_FILE_NAME = "RetailerInfo.xml";
        
        /// <summary>
        /// RetailerIDのXPath
        /// </summary>
        private const String RETAILE_ID_XPATH = "/RetailerInfo/RetailerID";
        #endregion

        #region 共有メソッド
        /// <summary>
        /// 依頼元情報の読込み
        /// </summary>
        /// <returns>読込んだ依頼元情報</returns>
        public RetailerInfo ReadRetailer()
        {
            RetailerInfo retailerInfo = new RetailerInfo();
            String readID = null;
            //アプリケーションとしての実行ファイル名を取得
            //Jobから使用されることを考慮しアセンブリから、使用する
            Assembly asm = Assembly.GetEntryAssembly();
            String path = Path.GetDirectoryName(asm.Location);
            String filePath = Path.Combine(path, XML_FILE_NAME);

            //依頼元IDの取得
            ReadXmlNode(filePath, RETAILE_ID_XPATH, out readID);

            // The success flag from ReadXmlNode is not checked, so a missing file, a missing node
            // or empty text all leave RetailerID as String.Empty.
            retailerInfo.RetailerID = readID;

            return retailerInfo;
        }

        /// <summary>
        /// 指定したxml – XPath上のノードを取得し、メソッドの呼び出し元で使用する
        /// </summary>
        /// <param name="filePath">xmlファイル格納場所</param>
        /// <param name="xPath">取得したいノードのxPath</param>
        /// <param name="readString">XML上の値を文字列として出力する変数</param>
        /// <returns>trueは値が存在する。falseは値が存在しない、または未入力</returns>
        private Boolean ReadXmlNode(String filePath, String xPath, out String readString)
        {
            Boolean retFlag = false;
            readString = String.Empty;

            if (File.Exists(filePath))
            {
                XmlDocument xDoc = new XmlDocument();
                // Turns off resolution of external resources such as DTDs while the document
                // loads.
                xDoc.XmlResolver = null;
                // Malformed XML makes Load throw XmlException, which is not caught here and
                // reaches the caller of ReadRetailer.
                xDoc.Load(filePath);

                XmlNode xNode = xDoc.SelectSingleNode(xPath);

                // Both a missing node and a node with empty text give false and keep readString
                // empty.
                if ((xNode != null) && (!String.IsNullOrEmpty(xNode.InnerText)))
                {
                    readString = xNode.InnerText;
                    retFlag = true;
                }
            }

            return retFlag;
        }
        #endregion
    }
}
