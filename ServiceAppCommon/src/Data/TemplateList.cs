using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceApp.Common.Data {

  /// <summary>
  /// テンプレート選択（一覧）情報
  /// XMLシリアライザにてシリアライズ、デシリアライズしない。
  /// </summary>
  public class TemplateList {

    /// <summary>
    /// Null until a list is assigned; nothing here creates one, so callers must check for null or
    /// set the list first.
    /// </summary>
    private List<Template> _templateDataList;
    private Template _selectedTemplate;
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public TemplateList() {
    }

    /// <summary>
    /// 商品タイプカテゴリ
    /// </summary>
    [XmlIgnore]
    public string CategoryName { get; set; }

    /// <summary>
    /// Id
    /// </summary>
    [XmlIgnore]
    public string Id { get; set; }

    /// <summary>
    /// 商品フラグ
    /// </summary>
    [XmlIgnore]
    public bool ConnectedFrontMiddle { get; set; }

    /// <summary>
    /// 著作権フラグ
    /// </summary>
    [XmlIgnore]
    public bool CopyrightFlag { get; set; }

    /// <summary>
    /// 製本特別寸法値情報
    /// </summary>
    [XmlIgnore]
    public ProductData ProductData { get; set; }

    /// <summary>
    /// 製本番号単位管理クラス
    /// </summary>
    [XmlIgnore]
    public Binding Binding { get; set; }

    /// <summary>
    /// 表紙選択メニューリスト
    /// </summary>
    [XmlIgnore]
    public List<CoverDesign> CoverDesignList { get; set; }
    
    /// <summary>
    /// カテゴリ選択ボタン画像パス
    /// </summary>
    [XmlIgnore]
    public string CategoryButtonFilePath { get; set; }

    /// <summary>
    /// カテゴリ選択ボタン画像(押下時)パス
    /// </summary>
    [XmlIgnore]
    public string CategoryPressedButtonFilePath { get; set; }

    /// <summary>
    /// カテゴリ(カレンダー)選択ボタン押下時背景黄色画像パス
    /// </summary>
    [XmlIgnore]
    public string CalendarSelectImageFilePath { get; set; }

    /// <summary>
    /// 選択カテゴリ表示サンプル画像パス
    /// </summary>
    [XmlIgnore]
    public string CategorySampleImageFilePath { get; set; }

    /// <summary>
    /// 選択されたテンプレート情報
    /// </summary>
    public Template SelectedTemplate {
      // This is the only public property without XmlIgnore, so an XmlSerializer writing this class
      // emits just this template and its public members.
      get { return _selectedTemplate; }
      set { _selectedTemplate = value; }
    }
    
    /// <summary>
    /// テンプレートDataList
    /// </summary>
    [XmlIgnore]
    public List<Template> TemplateDataList {
      // Hands out the stored list itself, not a copy, so adding or removing entries through the
      // returned list changes this object's list directly.
      get { return _templateDataList; }
      set { _templateDataList = value; }
    }
  }
}
