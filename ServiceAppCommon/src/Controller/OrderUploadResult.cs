using System.Runtime.Serialization;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// Upload結果を格納する
    /// </summary>
    [DataContract]
    public class OrderUploadResult
    {
        /// <summary>
        /// Upload結果の取得/設定を行います
        /// </summary>
        [DataMember(Name = "errorCode")]
        public string ErrorCode { get; set; }
        /// <summary>
        /// Uplaod結果のエラー詳細情報を取得/設定を行います
        /// </summary>
        [DataMember(Name = "errorDetail")]
        public string ErrorDetail { get; set; }
    }
}
