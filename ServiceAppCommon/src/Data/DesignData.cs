/*
 * Defines the design model: DesignPartsData is an image part that clones as its two file paths,
 * and Design gathers a design's page definitions, display data, file paths, text colors, button
 * bitmaps and stamps. Design.Clone copies public properties by reflection, mostly by reference,
 * deep-copies only SelectedMiddlePageDesign and leaves the button bitmaps out. The stamp list is
 * shared between a design and its clones through a one-element counter array, and Dispose
 * decrements it so the stamps are disposed only when the last sharer is disposed. Text colors go
 * to XML as HTML color strings through TxtColorsString.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using AlroBex.Utility;
using System.Reflection;
using System.Threading;
using ServiceApp.Common.Template;

namespace ServiceApp.Common.Data
{
    public class DesignPartsData : UnmodifiableImageData, ICloneable
    {
        #region ICloneable メンバ

        public object Clone()
        {
            // Only the two paths are copied; ImageData, size, encryption flag and decrypt paths
            // stay at their defaults, so the clone holds no bitmap of its own.
            return new DesignPartsData() { FilePath = FilePath, FilePath4Print = FilePath4Print };
        }
        #endregion
    }

    /// <summary>
    /// デザインのクラス
    /// </summary>
    public class Design : DisposableBase, ICloneable
    {
        /// <summary>
        /// ページ定義のリスト。複数設定可能。
        /// </summary>
        public List<PageDesign> PageDesignList { get; set; }
        /// <summary>
        /// 写真撮影時、使うページを保持出来るようにするかもしれないので、ここに持つ。
        /// </summary>
        public PageDesign SelectedMiddlePageDesign { get; set; }

        #region コンストラクタ

        public Design()
        { }

        /// <summary>
        /// リソースリーク対策としてパートファイルのデータを手動で破棄
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Button bitmaps and stamps are owned by the design and disposed here; clones share
            // the stamp list reference, so the stamps are disposed only by the last design
            // that still uses them.
            if (disposing)
            {
                // Clone leaves these null in the copy, so only the design that was given the
                // bitmaps disposes them here.
                if (_designButtonImage != null)
                {
                    _designButtonImage.Dispose();
                    _designButtonImage = null;
                }

                if (_designPressedButtonImage != null)
                {
                    _designPressedButtonImage.Dispose();
                    _designPressedButtonImage = null;
                }

                if (_stampDataList != null)
                {
                    // Example: an original plus one clone gives count 2; disposing the clone
                    // leaves 1 and keeps the stamps, disposing the original drops it to 0 and
                    // disposes them.
                    if (Interlocked.Decrement(ref _stampShareCount[0]) == 0)
                    {
                        _stampDataList.ForEach(data => data.Dispose());
                        _stampDataList.Clear();
                    }
                    // Dropping the reference even when others still share the list makes a second
                    // Dispose skip the decrement, so one design never lowers the count twice.
                    _stampDataList = null;
                }
            }
        }

        #endregion

        #region プロパティ

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Id { get; set; }

        public DisplayNameDictionary DisplayName { set; get; }
        public string LayoutId { set; get; }

        // ------------------------------------------------------
        // MC2009以降一元化対応
        // 追加項目
        // 使った部分もあれば、使わなかった部分もある。名前も微妙に異なる
        // ------------------------------------------------------
        public PrintSide Side { set; get; }
        public BindingDirection BindingDirection { set; get; }
        public string ReceiptBinding { set; get; }
        public string ReceiptBindingType { set; get; }
        public BindingType BindingType { set; get; }


        public DateTime CreateDate { set; get; }


        [TagAttribute("FilePath")]
        public string Copyright1FilePath { set; get; }
        [TagAttribute("FilePath")]
        public string Copyright2FilePath { set; get; }
        [TagAttribute("FilePath")]
        public string DesignButtonFilePath { set; get; }
        [TagAttribute("FilePath")]
        public string DesignPressedButtonFilePath { set; get; }
        [TagAttribute("FilePath")]
        public string ConfirmImageFilePath { set; get; }

        private List<StampData> _stampDataList;
        /// <summary>
        /// Held in an array so a design and its clones refer to the same counter object; it starts
        /// at 1 for the design holding the list.
        /// </summary>
        private int[] _stampShareCount = new int[] { 1 };
        /// <summary>
        /// スタンプのリスト
        /// </summary>
        public List<StampData> StampDataList
        {
            get { return _stampDataList; }
            // Assigning a list starts a new count of 1, detaching this design from any counter it
            // shared with clones.
            set { _stampDataList = value; _stampShareCount = new int[] { 1 }; }
        }


        [TagAttribute("FilePath")]
        public string FilePath { get; set; }

        [XmlIgnore]
        private List<Color> _txtColors;
        [XmlIgnore]
        public List<Color> TxtColors
        {
            get { return _txtColors; }
            set { _txtColors = value; }
        }

        /// <summary>
        /// XML form of TxtColors, written under the element name TxtColors as one HTML color string
        /// per color.
        /// </summary>
        [XmlElement("TxtColors")]
        public string[] TxtColorsString
        {
            get 
            {
                if (TxtColors == null)
                {
                    return null;
                }

                List<string> colorStringList = new List<string>();

                foreach (Color color in TxtColors)
                {
                    // ToHtml gives a name for named colors and #RRGGBB otherwise, e.g.
                    // FromArgb(128,255,0,128) becomes #FF0080; alpha is not written, so reading it
                    // back gives an opaque color.
                    colorStringList.Add(ColorTranslator.ToHtml(color));
                }
                return colorStringList.ToArray();
            }
            set
            {
                // A null array leaves both the stored strings and TxtColors unchanged.
                if (value == null)
                {
                    return;
                }
                // The raw strings are kept as read; the getter rebuilds its output from TxtColors,
                // not from this field.
                _txtColorString = value;

                TxtColors = new List<Color>();
                foreach (string colorString in value)
                {
                    TxtColors.Add(ColorTranslator.FromHtml(colorString));
                }
            }
        }

        private Bitmap _designButtonImage;
        [XmlIgnore]
        public Bitmap DesignButtonImage
        {
            get { return _designButtonImage; }
            set { _designButtonImage = value; }
        }

        private Bitmap _designPressedButtonImage;
        [XmlIgnore]
        public Bitmap DesignPressedButtonImage
        {
            get { return _designPressedButtonImage; }
            set { _designPressedButtonImage = value; }
        }

        [TagAttribute("FilePath")]
        public string MiddleBackPageImageFilePath { get; set; }

        private List<StampCategory> _stampCategoryList;
        [XmlIgnore]
        public List<StampCategory> StampCategoryList
        {
            get { return _stampCategoryList; }
            set { _stampCategoryList = value; }
        }

        private string[] _txtColorString;

        private List<OnePointDesign> _onePointDesignList;
        /// <summary>
        /// ワンポイント設定の追加
        /// </summary>
        public List<OnePointDesign> OnePointDesignList
        {
            get { return _onePointDesignList; }
            set { _onePointDesignList = value; }
        }
        #endregion

        #region ICloneable メンバ

        public object Clone()
        {
            Design d = new Design();
            // Only public instance properties are visited; private fields behind them, such as
            // _txtColorString, are not copied.
            PropertyInfo[] propInfo = typeof(Design).GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (PropertyInfo p in propInfo)
            {
                // Skipped because its setter would only rebuild TxtColors, which the loop copies
                // directly as its own property.
                if(string.Equals(p.Name, "TxtColorsString", StringComparison.Ordinal))
                {
                    continue;
                }

                // Bitmap properties stay null in the clone so two designs never dispose the same
                // bitmap.
                if (p.PropertyType == typeof(Bitmap))
                {
                    continue;
                }

                object cloneValue = p.GetValue(this, null);
                //クローンにSelectedMiddlePageDesignのコピーをセット
                if (cloneValue != null && string.Equals(p.Name, "SelectedMiddlePageDesign", StringComparison.Ordinal))
                {
                    // The clone gets its own copy of the selected middle page design, unlike the
                    // other reference properties, which are shared.
                    p.SetValue(d, ((PageDesign)cloneValue).Clone(), null);
                }
                else
                {
                    // Other values, including PageDesignList, TxtColors and the stamp list, are
                    // shared by reference.
                    p.SetValue(d, cloneValue, null);
                }
            }
            // Must follow the loop: setting StampDataList above gave the clone a fresh counter of
            // 1, which is replaced here by the shared one.
            d._stampShareCount = _stampShareCount;
            // Counts the clone as a new sharer; Interlocked keeps the increment atomic against
            // concurrent clones or disposals.
            Interlocked.Increment(ref _stampShareCount[0]);
            return d;
        }

        #endregion
    }
}
