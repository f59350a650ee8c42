namespace PhotographyTerminal.Common
{
    /// <summary>
    /// CRC32 のハッシュアルゴリズム(Verifier のファイル照合用)。計算は Crc32.NET パッケージによる。
    /// </summary>
    public class CrcVerify : Force.Crc32.Crc32Algorithm
    {
    }
}
