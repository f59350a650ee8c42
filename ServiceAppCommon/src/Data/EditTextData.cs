/*
 * Holds the editable state of one text item and builds a GDI+ Font from it on demand. The setters
 * for font name, size, style, format and pixel size raise _fontUpdate. The next read of Font then
 * disposes the cached Font, builds a new one from the current name, pixel size and style, and
 * clears the flag. Color is kept as a Color at runtime and goes to XML as an HTML color string
 * through ColorsString.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Text;
using ServiceApp.Common.Controller;
using AlroBex.Utility;
using System.Xml.Serialization;
using System.Drawing;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// テキスト実情報を持つクラス
    /// </summary>
    public class EditTextData : ICloneable
    {

        #region メンバ変数(プロパティ)

        /// <summary>キャンバスサイズで本当に表示するポイントサイズ</summary>
        private float _pixelFontSize;

        #region Font

        /// <summary>
        /// Cached result of the Font getter; null until the first read.
        /// </summary>
        private Font _font;
        /// <summary>
        /// フォント
        /// </summary>
        public Font Font
        {
            get
            {
                if (_font != null)
                {
                    if (!_fontUpdate)
                    {
                        return _font;
                    }
                    else
                    {
                        // The old Font is disposed before the rebuild, so a caller still holding
                        // it from an earlier read then holds a disposed object.
                        _font.Dispose();
                        _font = null;
                    }
                }
                // The size passed is _pixelFontSize in GraphicsUnit.Pixel, not FontSize, so the
                // displayed size follows PixelFontSize; the family comes from the text controller
                // by _fontName.
                Font f = new Font(ControllerContainer.Instance().TextController.GetFontFamily(_fontName), (float)_pixelFontSize, _fontStyle, GraphicsUnit.Pixel);
                _font = f;
                _fontUpdate = false;

                return _font;
            }
        }

        /// <summary>
        /// フォント更新フラグ(Font情報を生成し直すか判定。プロパティへの代入時にtrueが入り、Font情報を再生成して利用するとfalseになる)
        /// </summary>
        protected bool _fontUpdate;

        #endregion

        #region フォント名

        private string _fontName;
        /// <summary>
        /// フォント名
        /// </summary>
        public string FontName
        {
            get { return _fontName; }
            set
            {
                // Setting an equal value leaves the flag untouched, so the cached Font survives;
                // string.Equals also treats two nulls as equal.
                if (string.Equals(_fontName, value))
                {
                    return;
                }
                _fontName = value;
                _fontUpdate = true;
            }
        }

        #endregion

        #region フォントサイズ

        private double _fontSize;
        /// <summary>
        /// フォントサイズ
        /// </summary>
        public double FontSize
        {
            get { return _fontSize; }
            set
            {
                if (_fontSize == value)
                {
                    return;
                }
                _fontSize = value;
                _fontUpdate = true;
            }
        }

        #endregion

        #region FontStyle

        private FontStyle _fontStyle;
        /// <summary>
        /// FontStyle
        /// </summary>
        public FontStyle FontStyle
        {
            get { return _fontStyle; }
            set
            {
                if (_fontStyle == value)
                {
                    return;
                }
                _fontStyle = value;
                _fontUpdate = true;
            }
        }

        #endregion

        #region 文字色

        private Color _color;
        /// <summary>
        /// 色
        /// </summary>
        [XmlIgnore]
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }
        
        /// <summary>
        /// 開発者登録用のカラー
        /// </summary>
        [XmlElement("Color")]
        public string ColorsString
        {
            get
            {
                // ToHtml gives a name for named colors or #RRGGBB otherwise, with no alpha; e.g.
                // ARGB (128,255,0,0) is written as #FF0000.
                return ColorTranslator.ToHtml(Color);
            }
            set
            {
                // FromHtml, ToArgb and FromArgb give a plain ARGB Color without a known-color
                // name; "#FF0000" reads back as opaque red (255,255,0,0).
                Color = Color.FromArgb(ColorTranslator.FromHtml(value).ToArgb());
            }
        }

        #endregion

        #region ペアリングテキスト

        private string _text;
        /// <summary>
        /// ペアリングテキスト
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        #endregion

        #region フォーマット情報

        private StringFormat _format;
        /// <summary>
        /// フォーマット
        /// </summary>
        public StringFormat Format
        {
            get { return _format; }
            set
            {
                // Compares references, so assigning a different StringFormat object with the same
                // settings still marks the Font for rebuild.
                if (_format == value)
                {
                    return;
                }
                _format = value;
                _fontUpdate = true;
            }
        }

        #endregion

        /// <summary>
        /// キャンバスサイズで本当に表示するポイントサイズ
        /// </summary>
        public float PixelFontSize
        {
            get
            {
                return _pixelFontSize;
            }
            set
            {
                // Unlike the other setters there is no equality check, so assigning the same value
                // still forces a rebuild on the next Font read.
                _pixelFontSize = value;
                _fontUpdate = true;
            }
        }
        #endregion

        #region コンストラクタ
        
        /// <summary>コンストラクタ</summary>
        public EditTextData()
        {
            // Starts with the flag set so that the first Font read builds the Font.
            _fontUpdate = true;
        }
        #endregion

        #region IClonable メンバ(ICloneable interface 実装)　

        /// <summary>
        /// データのコピーを行う
        /// </summary>
        /// <returns>コピーしたデータ</returns>
        public virtual object Clone()
        {
            // PixelFontSize is copied, so the clone's Font is usable as is.
            // Format is a shared reference, not a copy.
            return new EditTextData
                                   {
                                       Color = Color,
                                       FontName = FontName,
                                       FontSize = FontSize,
                                       FontStyle = FontStyle,
                                       Format = Format,
                                       PixelFontSize = PixelFontSize,
                                       Text = Text
                                   };
        }

        #endregion
    }
}
