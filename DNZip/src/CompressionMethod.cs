namespace DNZip
{
  /// <summary>圧縮方法を定義</summary>
  public enum CompressionMethod
  {
    /// <summary>標準圧縮</summary>
    Deflate = 8,
    /// <summary>BZip2圧縮</summary>
    BZip2 = 12
  }
}
