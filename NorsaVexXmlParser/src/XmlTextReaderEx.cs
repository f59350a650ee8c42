using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;

namespace NorsaVex.XmlParser {
  /// <summary>
  /// 不正なxmlファイルの修正を自動で行う、XmlTextReaderの代りに使用するクラス
  /// </summary>
  public class XmlTextReaderEx : XmlTextReader {
    // 文字&の置き換え用文字列
    private const string STR_AMPERSAND = "&";

    // 文字'の置き換え用文字列
    private const string STR_APOSTROPHE = "'";

    // フォント情報を示している文字の置き換え用文字列
    private const string STR_SETUP = "setup=";


    // 文字&の置き換え用文字列
    private const string CONV_STR_AMPERSAND = "&amp;";

    // 文字'の置き換え用文字列
    private const string CONV_STR_APOSTROPHE = "&apos;";

    // フォント情報を示している文字の置き換え用文字列
    private const string CONV_STR_SETUP = " setup=";

    // 修正済みの実体参照・文字参照を示すパターン
    private const string ENTITY_PATTERN = @"^&(?:lt|gt|quot|#[0-9]+|#x[0-9A-Fa-f]+);";

    // An apostrophe outside markup: no '>' follows it before the next '<' on its line.
    private const string APOSTROPHE_PATTERN = STR_APOSTROPHE + @"(?![^<]*>)";

    // 文字&と'の置き換えで使用する一時ファイルの拡張子
    private const string TEMP_FILE_EXTENTION = "tmp";

    // 文字コード(シフトJIS)
    private const string CODE_SHIFT_JIS = "Shift-JIS";

    // エラーメッセージ
    private const string MESSAGE_ERROR = "Xmlファイル置換失敗";


    // 文字列が見つからなかった場合
    private const int NOT_FOUND = -1;



    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="filePath">開くファイルへのパス</param>
    public XmlTextReaderEx(string filePath)
      : base(ConvertEscapeSequence(filePath)) {
    }

    /// <summary>
    /// 指定したパスにあるファイル内のエスケープシーケンスを探して修正する
    /// </summary>
    /// <param name="filePath">ファイルへのパス</param>
    /// <returns>エスケープシーケンス修正後のファイルのパス。処理に失敗した場合は例外が発生する。</returns>
    private static string ConvertEscapeSequence(string filePath) {
      string tempPath = string.Empty;
      string fileText = string.Empty;
      string convertText = string.Empty;

      try {
        if (File.Exists(filePath)) {
          // 読み込んだファイルを一時ファイルにリネーム
          tempPath = Path.ChangeExtension(filePath, TEMP_FILE_EXTENTION);
          // The original is renamed away before reading, so the rewritten file takes over the
          // original path.
          File.Move(filePath, tempPath);

          // リネームした一時ファイルを読み込んで、各種置き換え処理
          using (StreamReader tempReader = new StreamReader(tempPath, Encoding.GetEncoding(CODE_SHIFT_JIS)))
          using (StreamWriter writer = new StreamWriter(new FileStream(filePath, FileMode.Create), Encoding.UTF8)) {
            // ReadLine drops line terminators and WriteLine writes Environment.NewLine, so line
            // endings are normalized. StreamWriter with Encoding.UTF8 also writes a byte order
            // mark.
            while ((fileText = tempReader.ReadLine()) != null) {
              // テキストデータの取得
              convertText = fileText;

              // 修正が必要な場合にエスケープシーケンスを置き換える
              convertText = ConvertAmpersand(convertText);
              // Only an apostrophe outside markup is replaced. One that a '>' follows before the
              // next '<' on its line stands in a tag, declaration or comment, for example as the
              // quote of a single-quoted attribute value, and is kept.
              convertText = Regex.Replace(convertText, APOSTROPHE_PATTERN, CONV_STR_APOSTROPHE);
              convertText = convertText.Replace(STR_SETUP, CONV_STR_SETUP);

              // テキストデータの更新
              writer.WriteLine(convertText);
            }
          }

          // 一時ファイルを削除
          File.Delete(tempPath);
        }
        else {
          // A missing file is reported through the same exception as a failed rewrite.
          filePath = null;
        }
      }
      catch {
        filePath = null;
        try {
          // tempPath is still empty if the failure came before the rename. Delete errors are
          // swallowed so that the exception below is what surfaces.
          File.Delete(tempPath);
        }
        catch {
        }
      }

      if (filePath == null) {
        // The caught exception is not passed on, so callers see only this message.
        throw new ApplicationException(MESSAGE_ERROR);
      }

      return filePath;
    }

    /// <summary>
    /// テキストデータ中のエスケープシーケンスを置き換える
    /// </summary>
    /// <param name="str">テキスト文字列</param>
    /// <returns>修正された文字列</returns>
    private static string ConvertAmpersand(string str) {
      int nextPos = 0;
      string strTmp = string.Empty;

      // The five predefined entity references ("&amp;", "&apos;", "&lt;", "&gt;", "&quot;") and
      // character references count as already escaped. A line with no "&" is left as it is.
      if (str.Contains(STR_AMPERSAND)) {
        do {
          nextPos = str.IndexOf(STR_AMPERSAND, nextPos);
          if (nextPos == NOT_FOUND) {
            break;
          }

          strTmp = str.Substring(nextPos);
          if (strTmp.StartsWith(CONV_STR_AMPERSAND)) {
            // 修正済みの文字列が見つかった。この文字列は無視。
            nextPos += CONV_STR_AMPERSAND.Length;
          }
          else if (strTmp.StartsWith(CONV_STR_APOSTROPHE)) {
            // 修正済みの文字列が見つかった。この文字列は無視。
            nextPos += CONV_STR_APOSTROPHE.Length;
          }
          else if (Regex.IsMatch(strTmp, ENTITY_PATTERN)) {
            // 修正済みの文字列が見つかった。この文字列は無視。
            nextPos += Regex.Match(strTmp, ENTITY_PATTERN).Length;
          }
          else {
            // 修正が必要な文字列が見つかった。置き換え処理。
            string search = string.Empty;
            string rest = string.Empty;
            search = strTmp.Substring(0, STR_AMPERSAND.Length);
            rest = strTmp.Substring(1);
            search = search.Replace(STR_AMPERSAND, CONV_STR_AMPERSAND);
            StringBuilder strBuild = new StringBuilder(str.Substring(0, nextPos));
            strBuild.Append(search);
            strBuild.Append(rest);
            str = strBuild.ToString();
            // This resumes the scan past the inserted entity. For "a&b&amp;", the "&" at 1 becomes
            // "&amp;" and nextPos goes from 1 to 6. The existing "&amp;" found at 7 is then
            // skipped to 12, which ends the loop at the string length of 12.
            nextPos += CONV_STR_AMPERSAND.Length;
          }
        }
        while (nextPos < str.Length);
      }
      else {
        // 修正済みの文字列データがないので、全文置き換える
        str = str.Replace(STR_AMPERSAND, CONV_STR_AMPERSAND);
      }

      return str;
    }
  }
}
