/*
 * Exposes one string array as a public field, created anew per instance.
 */
namespace ServiceApp.Common.Controller
{
    class EncryptionTable
    {
        //符号化テーブル（マルチメディア符号暗号化/復号で利用）
        public string[] TABLE = new string[] {
"<ENCRYPTION_TABLE_ROWS_PLACEHOLDER>"
};
    }
}
