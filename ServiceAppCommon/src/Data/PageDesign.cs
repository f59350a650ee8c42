using System;
using System.Collections.Generic;
using System.Drawing;
using AlroBex.Core;
using AlroBex.Utility;
using System.Xml.Serialization;
using System.Reflection;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// ページデザインクラス
    /// </summary>
    public class PageDesign: ServiceApp.Common.Template.DisposableBase,ICloneable
    {
        /// <summary>
        /// 登録マーク
        /// </summary>
        Bitmap _registerMarkImage;
        #region 破棄
        /// <summary>
        /// リソースの破棄
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the register mark and the background preview bitmap are disposed here; the two
            // button bitmaps are left to whoever set them.
            if (disposing)
            {
                if (_registerMarkImage != null)
                {
                    _registerMarkImage.Dispose();
                    _registerMarkImage = null;
                }
                // BackGroundImageData must not be null when disposing, or this line throws.
                if (this.BackGroundImageData.ImageData != null)
                {
                    this.BackGroundImageData.ImageData.Dispose();
                    this.BackGroundImageData.ImageData = null;
                }
            }
        }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PageDesign()
        {
            // Created up front because the background path, preview, decrypt path and encryption
            // properties all pass straight through to this object.
            this.BackGroundImageData = new DesignPartsData();
        }

        #endregion


        #region プロパティ
        /// <summary>
        /// ページタイプ
        /// </summary>
        public PageType Type { get; set; }

        /// <summary>
        /// デザインID
        /// </summary>
        public string Id{get; set;}

        /// <summary>
        /// 前表紙の背の厚さ
        /// </summary>
        public int FrontSpineWidth { get; set; }

        /// <summary>
        /// 用紙サイズ
        /// </summary>
        public Size PaperSize { get; set; }

        /// <summary>
        /// 基本サイズ(標準用紙サイズ)
        /// </summary>
        public Size BasePaperSize { get; set; }

        /// <summary>
        /// 表示範囲
        /// </summary>
        public Rectangle DisplayRect { get; set; }
        
        /// <summary>
        /// 標準レイアウトID
        /// </summary>
        public string LayoutID { get; set; }

        /// <summary>
        /// LABOデータ
        /// </summary>
        public LabData LaboData { get; set; }

        /// <summary>
        /// 素材情報
        /// </summary>
        public string Material { get; set;}

        /// <summary>
        /// ソフトネス
        /// </summary>
        public int Softness { get; set; }

        /// <summary>
        /// 配置可能フォルダパス
        /// </summary>
        public string DecorationPath { get; set; }

        /// <summary>
        /// 背景色
        /// </summary>
        [XmlIgnore]
        public Color BackGroundColor { get; set; }

        /// <summary>
        /// 背景色(HTML形式)
        /// </summary>
        [System.Xml.Serialization.XmlElement("BackGroundColor")]
        public string BackGroundColorText
        {
            get
            {
                // An empty Color is written as an empty string by ToHtml; named colors are written
                // by name, other colors as "#RRGGBB".
                return System.Drawing.ColorTranslator.ToHtml(this.BackGroundColor);
            }
            set
            {
                // A null or empty value is read back as Color.Empty; an unknown name throws during
                // deserialization.
                this.BackGroundColor = System.Drawing.ColorTranslator.FromHtml(value);
            }
        }

        /// <summary>
        /// 中折配置ボタンのパス
        /// </summary>
        [Tag("FilePath")]
        public string MiddlePageDesignButtonFilePath { get; set; }

        /// <summary>
        /// 中折配置ボタン画像
        /// </summary>
        [XmlIgnore]
        public Bitmap MiddlePageDesignButton { get; set; }

        /// <summary>
        /// 中折り配置済み画像ボタン
        /// </summary>
        [XmlIgnore]
        public Bitmap DesignPressedButtonImage { get; set; }

        /// <summary>
        /// 中折配置済み画像ボタンのパス
        /// </summary>
        [Tag("FilePath")]
        public string MiddlePageDesignPressedButtonFilePath { get; set; }

        /// <summary>
        /// フォントリスト
        /// </summary>
        public List<FontDesign> FontDesignList { get; set; }

        /// <summary>
        /// 背景画像パス
        /// </summary>
        [Tag("FilePath")]
        public string BackgroundFilePath
        {
            // This is the print path of BackGroundImageData, not a separate field; a copy of the
            // design copies it into its own BackGroundImageData.
            get { return this.BackGroundImageData.FilePath4Print; }
            set { this.BackGroundImageData.FilePath4Print = value; }
        }


        /// <summary>
        /// インデックスレイアウトファイルパス
        /// </summary>
        [Tag("FilePath")]
        public string IndexLayoutFilePath { get; set; }

        /// <summary>
        /// プレビュー印刷用画像パス
        /// </summary>
        [Tag("FilePath")]
        public string PreviewFilePath
        {

            // The preview path is the FilePath member of the same background data object.
            get { return this.BackGroundImageData.FilePath; }
            set { this.BackGroundImageData.FilePath = value; }
        }

        /// <summary>
        /// 背景プレビュー画像
        /// </summary>
        [XmlIgnore]
        public Bitmap BackgroundPreviewImage
        {
            get { return this.BackGroundImageData.ImageData; }
            set { this.BackGroundImageData.ImageData = value; }
        }

        /// <summary>
        /// 復号化した背景ファイルパス
        /// </summary>
        [XmlIgnore]
        [Tag("FilePath")]
        public string DecriptPreviewFilePath
        {
            get { return this.BackGroundImageData.DecryptFilePath; }
            set { this.BackGroundImageData.DecryptFilePath = value; }
        }

        /// <summary>
        /// 登録マークパス
        /// </summary>
        [Tag("FilePath")]
        public string RegisterMarkFilePath { get; set; }

        /// <summary>
        /// 登録マーク
        /// </summary>
        [XmlIgnore]
        public Bitmap RegisterMarkImage
        {
            get
            {
                return _registerMarkImage;
            }
            set
            {
                _registerMarkImage = value;
            }
        }

        /// <summary>
        /// デザイン名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// デザイン名表示名
        /// </summary>
        public DisplayNameDictionary DisplayName { get; set; }

        /// <summary>
        /// リピート対象デザイン
        /// </summary>
        public bool IsRepeatDesign { get; set; }

        /// <summary>
        /// リピートページデザインリスト
        /// </summary>
        public List<PageDesign> RepeatPageDesignList { get; set; }

        /// <summary>
        /// 表示順
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// ファイルパスdictionaly1
        /// </summary>
        [Tag("FilePath")]
        public SerializableDictionary<string, string> GrdFilePath1 { get; set; }

        /// <summary>
        /// ファイルパスdictionaly2
        /// </summary>
        [Tag("FilePath")]
        public SerializableDictionary<string, string> GrdFilePath2 { get; set; }

        /// <summary>
        /// 背景画像データ
        /// </summary>
        public UnmodifiableImageData BackGroundImageData { get; set; }

        /// <summary>
        /// 暗号化
        /// </summary>
        public bool Encription {
            get
            {
                return this.BackGroundImageData.Encryption;
            }
            set
            {
                this.BackGroundImageData.Encryption = value;
            }
        }        
        #endregion

        #region ICloneable メンバ
        /// <summary>
        /// ページデザインの複製
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            PageDesign retPageDesign = new PageDesign();

            // プロパティをコピー
            PropertyInfo[] infoArr =  typeof(PageDesign).GetProperties();
            // This is a shallow copy. Lists, dictionaries and LaboData are shared with the original.
            // The clone keeps its own BackGroundImageData, and the background-backed path and
            // encryption values are copied into it through their pass-through properties.
            foreach (PropertyInfo info in infoArr)
            {
                // 特定のプロパティはコピーしない
                if (info.Name.Equals("BackGroundColorText", StringComparison.Ordinal))
                {
                    // Skipped because BackGroundColor already carries the same value and is copied
                    // directly.
                    continue;
                }
                else if (info.Name.Equals("BackGroundImageData", StringComparison.Ordinal))
                {
                    continue;
                }
                else if (info.PropertyType == typeof(Bitmap))
                {
                    // Bitmaps are skipped so two designs never own the same image handle. This
                    // leaves RegisterMarkImage, BackgroundPreviewImage and both button images null
                    // on the clone.
                    continue;
                }

                object value = info.GetValue(this,null);
                info.SetValue(retPageDesign,value, null);
            }

            return retPageDesign;
        }
        #endregion
        

    }
}
