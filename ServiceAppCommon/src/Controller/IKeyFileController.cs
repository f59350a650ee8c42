namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// 暗号化ファイルに付属するキーデータを取得するインターフェース
    /// </summary>
    public interface IKeyFileController
    {
        /// <summary>
        /// キーファイルのファイルパスを取得する
        /// </summary>
        /// <param name="encryptedFilePath">暗号化ファイルのフルパス</param>
        /// <returns>キーファイルのファイルパス</returns>
        string GetKeyFilePath(string encryptedFilePath);
    }
}
