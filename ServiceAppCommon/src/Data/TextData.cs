using System;
using AlroBex.Core;
using ServiceApp.Common.Controller;
using AlroBex.Utility;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Text;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// テキスト情報を持つクラス
    /// </summary>
    public class TextData : ICloneable
    {

        #region メンバ変数(プロパティ)

        private TextType _type;
        /// <summary>
        /// テキストの種類
        /// </summary>
        public TextType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private TextRenderingHint _renderingHint;
        /// <summary>
        /// テキストの表示モード
        /// </summary>
        public TextRenderingHint RenderingHint
        {
            get { return _renderingHint; }
            set { _renderingHint = value; }
        }

        private StringFormatFlags _stringFormatFlags;
        /// <summary>
        /// 描画方式（上から下やフォントの向き）の種類
        /// </summary>
        public StringFormatFlags StringFormatFlags
        {
            get { return _stringFormatFlags; }
            set { _stringFormatFlags = value; }
        }

        private int _direction;
        /// <summary>
        /// テキス の向きを持つ
        /// </summary>
        public int Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                _direction = value;
            }
        }

        /// <summary>
        /// 最大文字数
        /// </summary>
        public int MaxCount { get; set; }
        /// <summary>
        /// フォントサイズ(大)の文字数上限
        /// </summary>
        public int FontLimitLargeSize { get; set; }
        /// <summary>
        /// フォントサイズ(小)の文字数上限
        /// </summary>
        public int FontLimitSmallSize { get; set; }
        /// <summary>
        /// フォントサイズ縮小時の比率
        /// </summary>
        public int FontChangeSizeRate { get; set; }
        /// <summary>
        /// フォントサイズ定義(キーに文字数上限、値にそのときのフォントサイズが入る)
        /// </summary>
        public SerializableDictionary<int, int> FontSizeDefinition { get; set; }
        /// <summary>テキスト入力用のキーボード画像ファイルパス</summary>
        [Tag("FilePath")]
        public string KeyboardImg { get; set; }

        private EditTextData _editData;
        /// <summary>
        /// 編集可能なテキストの情報
        /// </summary>
        public EditTextData EditData
        {
            get { return _editData; }
            set { _editData = value; }
        }
        
        /// <summary>デフォルトテキスト</summary>
        public string DefaultText { get; set; }

        /// <summary>
        /// 紐付き写真ID
        /// </summary>
        public int LinkedImageFrameId { get; set; }

        #endregion

        #region IClonable メンバ(ICloneable interface 実装)　

        /// <summary>
        /// データのコピーを行う
        /// </summary>
        /// <returns>コピーしたデータ</returns>
        public object Clone()
        {
            // EditData is set to null on purpose, so the copy has no edit state and the caller
            // must give it one. FontSizeDefinition is the same dictionary reference, so changing
            // it in one object changes it in both. StringFormatFlags is copied from the
            // original.
            return new TextData
                                   {
                                       EditData = null,
                                       StringFormatFlags = this.StringFormatFlags,
                                       FontChangeSizeRate = this.FontChangeSizeRate,
                                       FontLimitLargeSize = this.FontLimitLargeSize,
                                       FontLimitSmallSize = this.FontLimitSmallSize,
                                       FontSizeDefinition = this.FontSizeDefinition,
                                       MaxCount = MaxCount,
                                       RenderingHint = RenderingHint,
                                       Type = Type,
                                       DefaultText = DefaultText,
                                       KeyboardImg = this.KeyboardImg,
                                       LinkedImageFrameId = this.LinkedImageFrameId,
                                       Direction = Direction
                                   };
        }

        #endregion
    }

}
