namespace DNZip
{
  /// <summary>圧縮レベル(無・低・中・高)</summary>
  public enum CompressionLevel
  {
    /// <summary>Level0</summary>
    Level0 = 0,
    /// <summary>Level1</summary>
    Level1 = 1,
    /// <summary>Level2</summary>
    Level2 = 2,
    /// <summary>Level3</summary>
    Level3 = 3,
    /// <summary>Level4</summary>
    Level4 = 4,
    /// <summary>Level5</summary>
    Level5 = 5,
    /// <summary>Level6</summary>
    Level6 = 6,
    /// <summary>Level7</summary>
    Level7 = 7,
    /// <summary>Level8</summary>
    Level8 = 8,
    /// <summary>Level9</summary>
    Level9 = 9,
    /// <summary>標準圧縮率</summary>
    Default = 6
  }
}
