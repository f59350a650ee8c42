/*
 * Holds one removable-media setting as plain mutable data (an integer id and mode, a name, two
 * file paths and three button image paths), each behind a property that reads or writes its field
 * unchecked.
 */
namespace ServiceApp.Common.Data {

  /// <summary>
  /// リムーバブルメディアデータ情報
  /// </summary>
  public class MediaSettingData {

    private int    _id;
    private string _name;
    /// <summary>
    /// Defaults to 0 until set; nothing here limits or interprets its values.
    /// </summary>
    private int    _mode;
    /// <summary>
    /// Both file paths stay null until a caller assigns them.
    /// </summary>
    private string _filePath1;
    private string _filePath2;
    private string _buttonImageE;
    private string _buttonImageS;
    private string _buttonImageD;

    /// <summary>
    /// Id
    /// </summary>
    public int Id {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// 名前
    /// </summary>
    public string Name {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// 設定属性
    /// </summary>
    public int Mode {
      get { return _mode; }
      set { _mode = value; }
    }

    /// <summary>
    /// Filepath1
    /// </summary>
    public string FilePath1 {
      get { return _filePath1; }
      set { _filePath1 = value; }
    }

    /// <summary>
    /// Filepath2
    /// </summary>
    public string FilePath2 {
      get { return _filePath2; }
      set { _filePath2 = value; }
    }

    /// <summary>
    /// The three button image paths are kept exactly as given, null included.
    /// </summary>
    public string ButtonImageE {
      get { return _buttonImageE; }
      set { _buttonImageE = value; }
    }

    public string ButtonImageS {
      get { return _buttonImageS; }
      set { _buttonImageS = value; }
    }

    public string ButtonImageD {
      get { return _buttonImageD; }
      set { _buttonImageD = value; }
    }
  }
}
