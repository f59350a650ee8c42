/*
 * Stores the text settings of a one-point entry together with its kind, a year range and a number,
 * and OnePointText turns them into export text. Setting OnePointType also sets NumberType when the
 * kind is one of the three numbered kinds. An explicit NumberType therefore only takes effect if
 * it is assigned after OnePointType, as Clone does. New instances start with kind InitialState,
 * years 1900 to 2100 and number 1. The copying constructor takes only base text settings from its
 * argument.
 */
using System.Text;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// 1point編集テキスト情報を管理する
    /// </summary>
    public class EditOnePointData : EditTextData
    {
        /// <summary>
        /// 文字列定数(空白)
        /// </summary>
        private const string SPACE = " ";
        /// <summary>
        /// 文字展数(ハイフン)
        /// </summary>
        private const string HYPHEN = "-";
        /// <summary>
        /// 文字列定数(シングルクォーテーション)
        /// </summary>
        private const string SINGLE_QUOTATION = "'";
        /// <summary>
        /// フォーマット
        /// </summary>
        private const string FORMAT4YY2YY = "　'{0}\r\n　｜\r\n　'{1}\r\n";

        /// <summary>
        /// 書式設定で使用している番号の種類
        /// </summary> 
        private NumberType _numberType;
        /// <summary>
        /// ワンポイント記入種別
        /// </summary>
        private OnePointType _onePointType = OnePointType.InitialState;
        /// <summary>
        /// 期間(開始)
        /// </summary>
        private int _yearFrom = 1900;
        /// <summary>
        /// 期間(終了)
        /// </summary>
        private int _yearTo = 2100;

        /// <summary>
        /// 番号
        /// </summary>
        private int _number = 1;

        /// <summary>
        /// デフォルトコンストラクタです。プロパティ_fontUpdateがtrueになります。
        /// </summary>
        public EditOnePointData()
        {
            //サイズ変更チェックフラグを初期化する。
            _fontUpdate = true;
        }
        /// <summary>
        /// 入力ボックスから取得した情報を元に、プロパティ情報を更新する。
        /// </summary>
        /// <param name="editTextData">編集テキスト情報</param>
        public EditOnePointData(EditTextData editTextData)
        {
            //サイズ変更チェックフラグを初期化する。
            _fontUpdate = true;

            // PixelFontSize is not copied here, unlike in Clone.
            this.Color = editTextData.Color;
            this.FontName = editTextData.FontName;
            this.FontSize = editTextData.FontSize;
            this.FontStyle = editTextData.FontStyle;
            this.Format = editTextData.Format;
            this.Text = editTextData.Text;
        }

        /// <summary>
        /// ワンポイント記入種別
        /// </summary>
        public OnePointType OnePointType
        {
            get
            {
                return _onePointType;
            }
            set
            {
                _onePointType = value;
                // Only the three Number kinds change _numberType. Any other kind leaves the
                // previous number type in place.
                switch (_onePointType)
                {
                    case OnePointType.Number_DOT:
                        _numberType = NumberType.Dot;
                        break;
                    case OnePointType.Number_BEAR:
                        _numberType = NumberType.Bear;
                        break;
                    case OnePointType.Number_POT:
                        _numberType = NumberType.Pot;
                        break;
                }
            }
        }

        /// <summary>
        /// 期間(開始)
        /// </summary>
        public int YearFrom
        {
            get
            {
                return _yearFrom;
            }
            set
            {
                _yearFrom = value;
            }
        }

        /// <summary>
        /// 期間(終了)
        /// </summary>
        public int YearTo
        {
            get
            {
                return _yearTo;
            }
            set
            {
                _yearTo = value;
            }
        }

        /// <summary>
        /// 番号
        /// </summary>
        public int Number
        {
            get
            {
                return _number;
            }
            set
            {
                _number = value;
            }
        }

        /// <summary>
        /// 書式設定で使用している番号の種類
        /// </summary>
        public NumberType NumberType
        {
            get
            {
                return _numberType;
            }
            set
            {
                _numberType = value;
            }
        }

        /// <summary>
        /// 取得したプロパティ情報からExport用のテキストを組み立てる
        /// </summary>
        public string OnePointText
        {
            get
            {
                // The Substring(2) calls below keep the last digits of a four-digit year. Years
                // need at least two digits, or Substring throws ArgumentOutOfRangeException; a
                // two-digit year gives an empty string.
                switch (_onePointType)
                {
                    case OnePointType.None:
                        return string.Empty;
                    case OnePointType.Period_YYYY:
                        return _yearFrom.ToString();
                    case OnePointType.Period_YYYY2YYYY:
                        // Capacity 7 fits four year digits, the hyphen and two digits. For
                        // example, 2015 and 2020 give "2015-20".
                        StringBuilder sb7 = new StringBuilder(7);
                        sb7.Append(_yearFrom.ToString()).
                            Append(HYPHEN).
                            Append(_yearTo.ToString().Substring(2));
                        return sb7.ToString();
                    case OnePointType.Period_YY:
                        // Capacity 3 fits a quote plus two digits. For example, 2015 gives "'15".
                        StringBuilder sb3 = new StringBuilder(3);
                        sb3.Append(SINGLE_QUOTATION).
                            Append(_yearFrom.ToString().Substring(2));
                        return sb3.ToString();
                    case OnePointType.Period_YY2YY:
                        return string.Format(EditOnePointData.FORMAT4YY2YY, _yearFrom.ToString().Substring(2), _yearTo.ToString().Substring(2));
                    case OnePointType.Number_DOT:
                    case OnePointType.Number_BEAR:
                    case OnePointType.Number_POT:
                        // All three numbered kinds produce the same text, the plain number; they
                        // differ only in NumberType.
                        return _number.ToString();
                    // Covers InitialState and any kind not listed above.
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// 現在のプロパティ情報を複製する
        /// </summary>
        public override object Clone()
        {
            EditOnePointData obj = new EditOnePointData();
            obj.Color = this.Color;
            obj.FontName = this.FontName;
            obj.FontSize = this.FontSize;
            obj.FontStyle = this.FontStyle;
            obj.Format = this.Format;
            obj.PixelFontSize = this.PixelFontSize;
            obj.Text = this.Text;
            // OnePointType is set first because its setter may overwrite the number type. The
            // NumberType assignment that follows restores the source's value.
            obj.OnePointType = this.OnePointType;
            obj.NumberType = this.NumberType;
            obj.YearFrom = this.YearFrom;
            obj.YearTo = this.YearTo;
            obj.Number = this.Number;
            return obj;
        }
    }
}
