using System.Collections.Generic;
using System.Drawing;

using ServiceApp.Common.Data;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// 使用した編集スタイル情報の保持クラス
    /// </summary>
    public class EditStyleInfo
    {
        /// <summary>
        /// レイアウト名
        /// </summary>
        public string Layout
        {
            get;
            set;
        }

        /// <summary>
        /// デザイン名
        /// </summary>
        public string Design
        {
            get;
            set;
        }

        /// <summary>
        /// Dictionary<テキストの種類,TextStyle>
        /// </summary>
        /// <remarks>
        /// 基本的にpageTypeの要素を保持しない
        /// </remarks>
        public Dictionary<TextType, TextStyle> TextStyleDic
        {
            get;
            set;
        }
    }

    /// <summary>
    /// テキストに対するフォント装飾情報を保持するクラス
    /// </summary>
    public class TextStyle
    {
        /// <summary>
        /// フォント名
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 文字色
        /// </summary>
        public Color Color
        {
            get;
            set;
        }

        /// <summary>
        /// 文字装飾
        /// </summary>
        public FontStyle Style
        {
            get;
            set;
        }

        /// <summary>
        /// 角度
        /// </summary>
        /// <remarks>
        /// 縦型の場合に１助数詞に対して使用
        /// </remarks>
        public int Direction
        {
            get;
            set;
        }

        /// <summary>
        /// 横位置
        /// </summary>
        /// <remarks>
        /// 字詰めで使用
        /// </remarks>
        public StringAlignment Alignment
        {
            get;
            set;
        }

        /// <summary>
        /// 縦位置
        /// </summary>
        /// <remarks>
        /// 字詰めで使用
        /// </remarks>
        public StringAlignment LineAlignment
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 1助数詞のフォント装飾情報を保持するクラス
    /// </summary>
    public class OnePointStyle : TextStyle
    {
        /// <summary>
        /// 1てんダッシュの種類情報
        /// </summary>
        public OnePointType OnePointType
        {
            get;
            set;
        }

        /// <summary>
        /// 先頭文字が数字の場合の数字の種類
        /// </summary>
        public NumberType NumberType
        {
            get;
            set;
        }

        /// <summary>
        /// 1にあたる文字数(1.以上なら0.が表示される仕様。)
        /// </summary>
        public int Volume
        {
            get;
            set;
        }

        /// <summary>
        /// 親クラスTextStyleからのクラス変換
        /// </summary>
        public OnePointStyle(TextStyle textStyle)
        {
            this.Name = textStyle.Name;
            this.Color = textStyle.Color;
            this.Style = textStyle.Style;
            this.Direction = textStyle.Direction;
            this.Alignment = textStyle.Alignment;
            this.LineAlignment = textStyle.LineAlignment;
        }
    }
}
