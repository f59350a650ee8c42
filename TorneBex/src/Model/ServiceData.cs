/*
 * Holds one shared instance of the service's data: settings, common settings, boot info, result
 * info and two service names. GetInstance creates the instance on first call and guards that with
 * a lock. DeleteInstance clears the stored reference, so the next GetInstance builds a fresh
 * instance with empty objects. Initialize must be called on an instance to load the names from the
 * string table; until then both names stay empty strings.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using AlroBex.Core;

namespace TorneBex.Model
{
    /// <summary>
    /// サービスで使用するデータ.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ServiceData
    {
        /// <summary>
        /// volatile so that the unlocked null check in GetInstance sees a fully built instance
        /// written by another thread.
        /// </summary>
        private static volatile ServiceData _serviceData = null;
        private static object _lockThis = new object();

        private string _serviceName = string.Empty;

        /// <summary>
        /// サービスの正式名称.
        /// </summary>
        public string ServiceName {
            get { return _serviceName; }
        }

        private YAConfig _config;
        private string _serviceNameForReceipt = string.Empty;

        public string ServiceNameForReceipt {
            get { return _serviceNameForReceipt; }
        }

        /// <summary>
        /// 設定値.
        /// </summary>
        [XmlIgnore()]
        public YAConfig Config {
            get { return _config; }
            set { _config = value; }
        }

        private ServiceApp.Common.Data.CommonData _commonData;

        /// <summary>
        /// 共通の設定値.
        /// </summary>
        public ServiceApp.Common.Data.CommonData CommonData {
            get { return _commonData; }
            set { _commonData = value; }
        }

        private YABootInfo _yaBootInfo;

        public YABootInfo YABootInfo {
            get { return _yaBootInfo; }
            set { _yaBootInfo = value; }
        }

        private YAResultInfo _yaResultInfo;

        public YAResultInfo YAResultInfo
        {
            get { return _yaResultInfo; }
            set { _yaResultInfo = value; }
        }

        /// <summary>
        /// コンストラクタ.インスタンス作成の直後に空の情報で初期化
        /// </summary>
        private ServiceData()
        {
            // Only these three are created here; CommonData stays null until it is assigned.
            _config = new YAConfig();
            _yaBootInfo = new YABootInfo();
            _yaResultInfo = new YAResultInfo();           
        }

        /// <summary>
        /// インスタンス取得.初めて行われる時生成されます.
        /// </summary>
        /// <returns></returns>
        public static ServiceData GetInstance() {
            if (_serviceData == null) {
                lock (_lockThis) {
                    // The check is repeated inside the lock so that two threads that both saw null
                    // still create only one instance.
                    if (_serviceData == null) {
                        _serviceData = new ServiceData();
                    }
                }
            }
            return _serviceData;
        }

        /// <summary>
        /// ServiceData のインスタンスを削除.
        /// </summary>
        public static void DeleteInstance()
        {
            if (_serviceData != null){
                // Callers that already hold the old instance keep using it; only later GetInstance
                // calls get a new one.
                _serviceData = null;
            }           
        }

        /// <summary>
        /// サービス名称を文字列テーブルから読み込む.
        /// </summary>
        public void Initialize()
        {         
            // Entry 0 of the string table is the service name and entry 1 is the name for
            // receipts.
            _serviceName = StringTable.GetInstance().GetString(0);
            _serviceNameForReceipt = StringTable.GetInstance().GetString(1);
        }
    }
}
