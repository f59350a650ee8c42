using System;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// ストレージインフォ
    /// </summary>
    public class StorageInfo
    {
        /// <summary>
        /// ストレージ名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// ストレージ容量（単位:Byte）
        /// </summary>
        public long StorageCapacity { get; set; }

        /// <summary>
        /// ストレージ使用量（単位:Byte）
        /// </summary>
        public long StorageUtilization { get; set; }

        /// <summary>
        /// プロキシサーバ情報
        /// </summary>
        public ProxyInfo ProxyInfo { get; set; }

        /// <summary>
        /// 外部ストレージ種別
        /// </summary>
        public StorageType Type { get; set; }
    }
}
