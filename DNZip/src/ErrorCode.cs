namespace DNZip
{
  /// <summary>圧縮ライブラリで使われるエラーコード</summary>
  public enum ErrorCode
  {
    /// <summary>引数エラー</summary>
    Argument = 0,
    /// <summary>メモリ不足エラー</summary>
    OutOfMemory,
    /// <summary>パス存在エラー：ファイル</summary>
    FileNotFound,
    /// <summary>パス存在エラー：ディレクトリ</summary>
    DirectoryNotFound,
    /// <summary>圧縮エラー</summary>
    Compression,
    /// <summary>ディスク容量エラー</summary>
    DiskFull,
    /// <summary>抽出エラー</summary>
    Extraction,
    /// <summary>IOエラー</summary>
    IO,
    /// <summary>処理順序エラー</summary>
    Sequence
  }
}
