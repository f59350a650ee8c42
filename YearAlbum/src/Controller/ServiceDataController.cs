/*
 * Writes the ServiceData singleton to an XML file as UTF-8, with no namespace declarations on the
 * root element. The private constructor leaves the static Serialize method as the only way in.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using YearAlbum.Model;

namespace YearAlbum.Controller
{
	/// <summary>
	/// ServiceDataのデータ制御を担うクラス。
	/// </summary>
	public class ServiceDataController
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		private ServiceDataController()
		{
		}

        /// <summary>
		/// インスタンスのシリアライズ
		/// </summary>
		/// <param name="filePath">出力するファイルパス</param>
		public static void Serialize(string filePath)
		{
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.START);

            object _serviceData = ServiceData.GetInstance();
            try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(ServiceData));
				// FileMode.Create overwrites an existing file at filePath.
				using (FileStream fs = new FileStream(filePath, FileMode.Create))
				{
                    using (XmlWriter writer = XmlWriter.Create(fs, new XmlWriterSettings() { Encoding = System.Text.Encoding.UTF8 }))
                    {
                        XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                        // Mapping the empty prefix to the empty namespace suppresses the default
                        // xsi/xsd declarations.
                        ns.Add(string.Empty, string.Empty);

                        serializer.Serialize(writer, _serviceData, ns);
                    }
				}
			}
			catch (Exception se)
			{
                LogWriterCS.Instance.WriteLog(LogLevel.ERROR, se.ToString());
                // Any failure, including file access, is logged and rethrown as CRITICAL
                // SERIALIZE_ERROR, so the END trace is skipped on error.
                throw new ServiceApp.Common.Exception.ServiceAppException(ServiceApp.Common.Exception.Errorlevel.CRITICAL, ServiceApp.Common.Exception.ErrorCode.SERIALIZE_ERROR, "SerializeXMLFile error.", se);
			}
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.END);
        }
	}
}
