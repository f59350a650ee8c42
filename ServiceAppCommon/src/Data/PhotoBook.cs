/*
 * Groups the page, design, size, cover and album state of one photo book, together with an undo
 * stack and a resume string, as fields behind plain properties. The class is marked
 * [Serializable], and FrontImage is left out of XML serialization. The constructor creates an
 * empty undo stack, and CanUndo reports whether that stack holds anything.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// フォトブックの情報を持つクラス
    /// </summary>
    [Serializable]
    public class PhotoBook
    {
        #region メンバ変数(プロパティ)
        
        private PageList<Page> _pageBase;
        /// <summary>フォトブックの内容を持つページ情報のパブリック プロパティ</summary>
        public PageList<Page> PageBase
        {
            get { return _pageBase; }
            set { _pageBase = value; }
        }

        private Design _design;
        /// <summary>
        /// デザインの情報を持つ構造体
        /// </summary>
        public Design Design
        {
            get { return _design; }
            set { _design = value; }
        }

        private SizeInfo _sizeInfo;
        /// <summary>
        /// サイズの情報を持つ構造体
        /// </summary>
        public SizeInfo SizeInfo
        {
            get { return _sizeInfo; }
            set { _sizeInfo = value; }
        }

        /// <summary>
        /// [XmlIgnore] on FrontImage keeps the front image out of XML output, so it is null after
        /// XML deserialization.
        /// </summary>
        private ImageData _frontImage;
        /// <summary>
        /// フォトブックの前面の内容を持つページ情報
        /// </summary>
        [XmlIgnore]
        public ImageData FrontImage
        {
            get { return _frontImage; }
            set { _frontImage = value; }
        }

        private CoverDesign _coverDesign;
        /// <summary>
        /// カバーの情報を持つ構造体
        /// </summary>
        public CoverDesign CoverDesign
        {
            get { return _coverDesign; }
            set { _coverDesign = value; }
        }

        /// <summary>
        /// 表紙左右のプレビュー情報
        /// </summary>
        public CoverPreview CoverPreview { get; set; }

        private Design _middleDesign;
        /// <summary>
        /// 中面のデザインを持つページ情報
        /// </summary>
        public Design MiddleDesign
        {
            get
            {
                return _middleDesign;
            }
            set
            {
                _middleDesign = value;
            }
        }

        private AlbumSummary _currentAlbumSummary;
        /// <summary>
        /// カレントアルバムのサマリー情報
        /// </summary>
        public AlbumSummary CurrentAlbumSummary
        {
            get { return _currentAlbumSummary; }
            set { _currentAlbumSummary = value; }
        }

        /// <summary>
        /// Created empty by the constructor; the setter accepts null, which CanUndo treats as
        /// nothing to undo.
        /// </summary>
        private Stack<UndoInformation> _undo;
        /// <summary>
        /// 元に戻す情報
        /// </summary>
        public Stack<UndoInformation> Undo
        {
            get { return _undo; }
            set { _undo = value; }
        }

        /// <summary>
        /// 戻せるかどうか
        /// </summary>
        public bool CanUndo
        {
            get
            {
                // Returns true only when the stack exists and holds at least one entry; a null or
                // empty stack gives false.
                if (_undo == null)
                {
                    return false;
                }
                if (_undo.Count == 0)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Starts as "0.0" rather than null, so a new PhotoBook has a non-null value until the
        /// setter assigns another.
        /// </summary>
        private string _resume = "0.0";
        public string Resume
        {
            get
            {
                return this._resume;
            }
            set
            {
                _resume = value;
            }
        }
        #endregion
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PhotoBook()
        {
            // Only the undo stack is created; the other members keep their defaults until
            // assigned.
            this._undo = new Stack<UndoInformation>();
        }
    }
}
