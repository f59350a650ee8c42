/*
 * Reads the assemblySettings section from the XML config file beside an assembly into a dictionary
 * and serves its values by key. A constructor loads the dictionary once, by default for the
 * calling assembly, and the indexer then reads only from that cached dictionary. The static
 * GetConfig opens the file named by the assembly's CodeBase plus ".config" and hands the first
 * matching element to DictionarySectionHandler.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Configuration;
using NorsaVex.Interfaces;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    ///構成ファイルから辞書形式のデータを取得する。
    ///appSettingsセクションにキー/値の形式で定義されていることが前提。
    ///</summary>
    public class AssemblySettings
    {
        // 環境設定ファイル（ストレージ）.
        private IDictionary _settings = null;

        private ILogWriterCS _log = null;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblySettings(): this(Assembly.GetCallingAssembly())
        {
        }

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public AssemblySettings(Assembly asm)
        {
            // _log is still null here, so this load writes no log entries, and a load failure is
            // rethrown out of the constructor.
            _settings = GetConfig(asm, _log);           
        }

        /// <summary>
        /// 環境設定ファイルから指定キーの値を取得.
        /// </summary>
        /// <param name="key">キー.</param>
        public string this[string key]
        {
            // Returns an empty string, never null, when nothing was loaded, the key is absent or
            // the stored value is not a string.
            get
            {
                string ret = null;
                if (_settings != null)
                {                    
                    ret = _settings[key] as string;
                     
                }
                if (ret != null)
                {
                    return ret;
                }
                return "";
            }
        }

        /// <summary>
        /// 構成ファイルからアプリケーション設定データ（appSettings）を取得する。
        /// </summary>
        /// <returns>構成ファイルから取得したデータ</returns>
        public static IDictionary GetConfig(ILogWriterCS log)
        {
            // 環境設定情報を取得.
            return GetConfig(Assembly.GetExecutingAssembly(), log);
        }

        /// <summary>
        /// 構成ファイルからアプリケーション設定データ（appSettings）を取得する。
        /// </summary>
        /// <param name="asm">取得対象</param>
        /// <returns>構成ファイルから取得したデータ</returns>
        public static IDictionary GetConfig(Assembly asm, ILogWriterCS log)
        {
            if (log != null)
            {
                log.WriteLog(LogLevel.Entering, LogMessage.METHOD_ENTRY);
            }
            try
            {
                const String APPSETTINGS = "assemblySettings";

                String file = asm.CodeBase + ".config";

                XmlDocument xmlConfig = new XmlDocument();
                XmlTextReader reader = new XmlTextReader(file);
                // A DOCTYPE in the file is skipped rather than processed.
                reader.DtdProcessing = DtdProcessing.Ignore;
                xmlConfig.Load(reader);
                XmlNodeList nodes = xmlConfig.GetElementsByTagName(APPSETTINGS);
                foreach (XmlNode section in nodes)
                {
                    // Only the first matching section is used; any later ones are ignored.
                    if (section.LocalName == APPSETTINGS)
                    {
                        DictionarySectionHandler bean = new DictionarySectionHandler();
                        // The handler builds the dictionary from the key/value entries under the
                        // section.
                        IDictionary hash = (IDictionary)bean.Create(null, null, section);
                        return hash;
                    }
                }
            }
            catch
            {
                if (log != null)
                {
                    log.WriteLog(LogLevel.Error, "GetConfig error.");
                }
                // After logging, the exception is rethrown, so a missing or malformed file reaches
                // the caller; the finally block still logs the exit.
                throw;
            }
            finally
            {
                if (log != null)
                {
                    log.WriteLog(LogLevel.Leaving, LogMessage.METHOD_EXIT);
                }
            }
            // Reached when the file has no assemblySettings element; the indexer then returns ""
            // for every key.
            return null;
        }
    }
}
