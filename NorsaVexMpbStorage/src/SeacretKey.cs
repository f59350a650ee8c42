using System;

namespace NorsaVex.MpbStorage
{
    /// <summary>
    /// アップロード用パスワード暗号化の秘密鍵。鍵はソースに持たず、構成ファイルの
    /// assemblySettings "SeacretKey" (Base64) から読む。既定は空 (暗号化は失敗しアップロードは UnKnown)。
    /// </summary>
    public class SeacretKey
    {
        public byte[] SECKEY = Convert.FromBase64String(new AssemblySettings(typeof(SeacretKey).Assembly)["SeacretKey"]);
    }
}
