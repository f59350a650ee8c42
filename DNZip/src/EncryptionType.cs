namespace DNZip
{
  /// <summary>暗号化を定義</summary>
  public enum EncryptionType
  {
    /// <summary>ZIP2.0暗号化</summary>
    Zip20 = 0,
    /// <summary>AES128bit暗号化</summary>
    AES128bit = 1,
    /// <summary>AES256bit暗号化</summary>
    AES256bit = 2
  }
}
