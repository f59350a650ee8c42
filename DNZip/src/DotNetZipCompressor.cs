/*
 * Builds zip archives through the Ionic DotNetZip library from files and directories the caller
 * queues. Initialize must run first, because it creates the two path lists and sets the defaults:
 * UTF-8, level 6, Deflate, Zip20 and no password. AddFile and AddDirectory check each path and
 * queue it. Save or SaveIncrement then hands a ZipFile factory to SaveInternal, which applies the
 * settings, adds the queued paths and writes the archive. Uninitialize drops the lists, and any
 * later save fails with ErrorCode.Sequence. Failures surface as CompressException carrying an
 * ErrorCode.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ionic.Zip;
using Ionic.Zlib;

namespace DNZip
{
  /// <summary>.NETZip圧縮クラス</summary>
  public class DotNetZipCompressor
  {
    /// <summary>文字エンコード</summary>
    public Encoding Encoding { get; set; }
    /// <summary>ハスワード</summary>
    public string Password { get; set; }
    /// <summary>圧縮レベル</summary>
    public CompressionLevel CompressionLevel { get; set; }
    /// <summary>圧縮方式</summary>
    public CompressionMethod CompressionMethod { get; set; }
    /// <summary>暗号方式</summary>
    public EncryptionType EncriptionType { get; set; }
    /// <summary>コメント</summary>
    public string Comment { get; set; }
    /// <summary>ファイル・ディレクトリ追加リスト</summary>
    private List<string> _fileList;
    /// <summary>ディレクトリ追加リスト</summary>
    private List<string> _dirList;

    #region Public Methods
    /// <summary>初期化</summary>
    public void Initialize()
    {
      try
      {
        _fileList = new List<string>();
        _dirList = new List<string>();
        // This encoding is passed to every ZipFile the save methods create; Level6 has the same
        // value as CompressionLevel.Default.
        this.Encoding = Encoding.GetEncoding("utf-8");
        this.CompressionLevel = CompressionLevel.Level6;
        // With an empty password SaveInternal leaves the archive unencrypted, so EncriptionType
        // matters only once a password is set.
        this.Password = string.Empty;
        this.EncriptionType = EncryptionType.Zip20;
        this.CompressionMethod = CompressionMethod.Deflate;
        this.Comment = string.Empty;
      }
      catch (OutOfMemoryException e)
      {
        throw new CompressException(ErrorCode.OutOfMemory, "Out of memory", e);
      }
      catch (Exception e)
      {
        throw new CompressException(ErrorCode.Compression, "Compression error", e);
      }
    }

    /// <summary>解放</summary>
    public void Uninitialize()
    {
      try
      {
        // The null checks let Uninitialize run twice, or before Initialize, without failing; the
        // nulled lists are what SaveInternal detects as a sequence error.
        if (_fileList != null)
        {
          _fileList.Clear();
          _fileList = null;
        }
        if (_dirList != null)
        {
          _dirList.Clear();
          _dirList = null;
        }
      }
      catch (Exception)
      {
        throw new CompressException(ErrorCode.Compression, "Compression error");
      }
    }

    /// <summary>ファイル追加</summary>
    /// <param name="filePath">追加ファイルのフルパス</param>
    public void AddFile(string filePath)
    {
      try
      {
        //引数チェック
        if (string.IsNullOrEmpty(filePath))
        {
          throw new CompressException(ErrorCode.Argument, "Argument error");
        }
        // Existence is checked only here, and the file is read at save time, so a file removed in
        // between causes an error during Save instead.
        if (File.Exists(filePath) == false)
        {
          throw new CompressException(ErrorCode.FileNotFound, "File not found");
        }
        // Nothing removes duplicates, so adding the same path twice queues it twice. Before
        // Initialize the list is null, and the call ends as ErrorCode.Compression.
        _fileList.Add(filePath);
      }
      catch (CompressException)
      {
        //そのまま再スロー
        throw;
      }
      catch (Exception e)
      {
        throw new CompressException(ErrorCode.Compression, "Compression error", e);
      }
    }

    /// <summary>ファルダ追加</summary>
    /// <param name="dirPath">追加ディレクトリのフルパス</param>
    public void AddDirectory(string dirPath)
    {
      try
      {
        //引数チェック
        if (string.IsNullOrEmpty(dirPath))
        {
          throw new CompressException(ErrorCode.Argument, "Argument error");
        }
        if (Directory.Exists(dirPath) == false)
        {
          throw new CompressException(ErrorCode.DirectoryNotFound, "Directory not found");
        }
        // Only the path is recorded; the directory's contents are read when the archive is saved.
        _dirList.Add(dirPath);
      }
      catch (CompressException)
      {
        //そのまま再スロー
        throw;
      }
      catch (Exception)
      {
        throw new CompressException(ErrorCode.Compression, "Compression error");
      }
    }

    /// <summary>圧縮保存</summary>
    /// <param name="saveFilePath">保存ファイルパス</param>
    /// <param name="factoryMethod">内部生成メソッド</param>
    private void SaveInternal(string saveFilePath, Func<ZipFile> factoryMethod)
    {
      try
      {
        //ファイル・ディレクトリ追記リスト無はエラー
        if (_fileList == null && _dirList == null)
        {
          // Both lists are null only before Initialize or after Uninitialize; an initialized
          // compressor with nothing queued passes this check.
          throw new CompressException(ErrorCode.Sequence, "Sequence error");
        }
        //引数チェック
        if (string.IsNullOrEmpty(saveFilePath))
        {
          throw new CompressException(ErrorCode.Argument, "Argument error");
        }
        using (var zip = factoryMethod())
        {
          //暗号化設定
          if (string.IsNullOrEmpty(this.Password) == false)
          {
            zip.Password = this.Password;
            // ConvertEncryptionAlgorithm maps Zip20 to PkzipWeak and the two AES types to the
            // WinZip AES algorithms.
            zip.Encryption = this.ConvertEncryptionAlgorithm();
          }
          //保存先
          zip.TempFileFolder = Path.GetTempPath();
          //圧縮レベル
          zip.CompressionLevel = this.ConvertCompressionLevel();
          //圧縮方式
          zip.CompressionMethod = this.ConvertCompressionMethod();
          //ファイル追加
          if (_fileList != null)
          {
            // An empty directory-in-archive path puts every file at the archive root, without its
            // source folders.
            zip.AddFiles(_fileList, string.Empty);
          }
          //ディレクトリ追加
          if (_dirList != null)
          {
            foreach (string path in _dirList)
            {
              // Strips the parent folder so the directory keeps only its own name in the archive:
              // C:\work\data has the parent C:\work, so subPath is data. A path ending in a
              // backslash gets itself as its parent, which gives an empty subPath and puts the
              // contents at the root.
              string subPath = path.Replace(Path.GetDirectoryName(path) + @"\", "");
              zip.AddDirectory(path, subPath);
            }
          }
          //保存
          zip.Save(saveFilePath);
        }
      }
      catch (OutOfMemoryException e)
      {
        throw new CompressException(ErrorCode.OutOfMemory, "Out of memory", e);
      }
      catch (IOException e)
      {
        // IOException is caught before the general handler so that disk and file errors get
        // ErrorCode.IO.
        throw new CompressException(ErrorCode.IO, "IO error", e);
      }
      catch (CompressException)
      {
        // Sequence and argument errors raised above pass through unchanged and are not rewrapped
        // as Compression.
        throw;
      }
      catch (Exception e)
      {
        throw new CompressException(ErrorCode.Compression, "Compression error", e);
      }
    }
    /// <summary>圧縮保存</summary>
    /// <param name="saveFilePath">保存ファイルパス</param>
    public void Save(string saveFilePath)
    {
      // Starts from an empty ZipFile, so the written archive holds only the queued entries.
      Func<ZipFile> createFunc = () => { return new ZipFile(this.Encoding); };
      this.SaveInternal(saveFilePath, createFunc);
    }
    /// <summary>圧縮保存with追記</summary>
    /// <param name="saveFilePath">保存ファイルパス</param>
    public void SaveIncrement(string saveFilePath)
    {
      // Opens the archive already at saveFilePath and saves back to the same path, adding the
      // queued entries to what it holds.
      Func<ZipFile> createFunc = () => { return new ZipFile(saveFilePath, this.Encoding); };
      SaveInternal(saveFilePath, createFunc);
    }

    /// <summary>圧縮ファイルのディレクトリ、パス</summary>
    /// <param name="extractFilePath">抽出ファイルパス</param>
    /// <param name="extractDirPath">抽出先ディレクトリ</param>
    /// <example>
    /// ファイルパスのみ : extractFilePath = "test/test.txt", extractDirPath = ""      <br />
    /// 絶対パス         : extractFilePath = "c:/work/extrect.txt", extractDirPath = "" <br />
    /// 全ファイル       : extractFilePath = "", extractDirPath = "c:/work3"            <br />
    /// </example>
    public void Extract(string extractFilePath, string extractDirPath)
    {
    }
    #endregion

    #region Private Methods
    /// <summary>内部列挙型<->外部列挙型へ変換</summary>
    /// <returns>外部列挙型</returns>
    private Ionic.Zlib.CompressionLevel ConvertCompressionLevel()
    {
      try
      {
        Ionic.Zlib.CompressionLevel ret = Ionic.Zlib.CompressionLevel.Level6;
        // The DNZip and Ionic.Zlib levels share the numeric values 0 to 9, so a plain cast maps
        // them: Level3 (3) becomes Ionic Level3.
        ret = (Ionic.Zlib.CompressionLevel)this.CompressionLevel;
        return ret;
      }
      //暗黙的キャストのフレームワーク仕様で例外は発生しないが念のため記述
      catch (Exception)
      {
        return Ionic.Zlib.CompressionLevel.None;
      }
    }

    /// <summary>内部列挙型<->外部列挙型へ変換</summary>
    /// <returns>外部列挙型</returns>
    private Ionic.Zip.EncryptionAlgorithm ConvertEncryptionAlgorithm()
    {
      try
      {
        Ionic.Zip.EncryptionAlgorithm ret = EncryptionAlgorithm.PkzipWeak;
        // Zip20 and any unlisted value fall back to PkzipWeak.
        if (this.EncriptionType == EncryptionType.AES128bit)
        {
          ret = EncryptionAlgorithm.WinZipAes128;
        }
        else if (this.EncriptionType == EncryptionType.AES256bit)
        {
          ret = EncryptionAlgorithm.WinZipAes256;
        }
        else
        {
          ret = EncryptionAlgorithm.PkzipWeak;
        }
        return ret;
      }
      //暗黙的キャストのフレームワーク仕様で例外は発生しないが念のため記述
      catch (Exception)
      {
        return EncryptionAlgorithm.None;
      }
    }

    /// <summary>内部列挙型<->外部列挙型へ変換</summary>
    /// <returns>外部列挙型</returns>
    private Ionic.Zip.CompressionMethod ConvertCompressionMethod()
    {
      try
      {
        Ionic.Zip.CompressionMethod ret = Ionic.Zip.CompressionMethod.Deflate;
        // Only BZip2 is mapped specially; Deflate and any other value give Deflate.
        if (this.CompressionMethod == DNZip.CompressionMethod.BZip2)
        {
          ret = Ionic.Zip.CompressionMethod.BZip2;
        }
        else
        {
          ret = Ionic.Zip.CompressionMethod.Deflate;
        }
        return ret;
      }
      //暗黙的キャストのフレームワーク仕様で例外は発生しないが念のため記述
      catch (Exception)
      {
        return Ionic.Zip.CompressionMethod.None;
      }
    }
    #endregion
  }
}
