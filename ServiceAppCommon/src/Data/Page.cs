/*
 * Holds the layout state of one page. This covers its type, the frame list, layout changes, the
 * selected design, file paths for layouts made by adding or removing along each axis, comment and
 * stamp regions, print regions and preview data. Pages draw IDs from a static counter through
 * NextInstanceID. Clone builds a copy that shares most reference members but deep-copies the
 * design and the preview entries. Setting NeedCompose to true also raises a flag on the shared
 * CommonData screen data. DisposeWithFrameData disposes each frame and records that it did so.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AlroBex.Utility;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// ページの情報を保持する。
    /// </summary>
    public class Page : ICloneable
    {
        /// <summary> 無効なフレームID </summary>
        public const Int32 NO_FRAME_ID = 0;

        /// <summary> インスタンスID採番用のカウンタ </summary>
        static private ulong _refCount;

        /// <summary>
        /// ページの属性
        /// </summary>
        private PageType _type;

        /// <summary>
        /// ページの属性オプション情報
        /// </summary>
        private int _typeOption;

        /// <summary>
        /// ページの構成要素を保有するフレームのリスト
        /// </summary>
        private FrameList<Frame> _frameList;

        /// <summary>
        /// ページの変更リスト
        /// </summary>
        private List<LayoutChange> _layoutCangeList;

        /// <summary> 選択中のデザイン </summary>
        private Design _selectDesign;

        /// <summary>ページのインスタンスID</summary>
        private ulong _pageInstanceID;

        /// <summary> ページのプレビュー画像。前後左右 </summary>
        private string[] _previewFileName;
        
        /// <summary>
        /// プレビュー画像を作成するための情報を保持するオブジェクト
        /// </summary>
        public List<PreviewInfo> PreviewInfo { get; set; }
        /// <summary> 再合成が必要かどうか(=前後ページの差替を行ったかどうか) </summary>
        bool _needCompose;

        /// <summary> デフォルトの特殊コマのフレームID。フレームが削除されても，このIDを取得するために必要。 </summary>
        int _digestFrameID;

        /// <summary> Disposeにより、Frame内のデータはDispose済み かどうか </summary>
        private volatile bool _isDisposeWithFrameData;

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public Page()
        {
            // Both collections start empty rather than null, so a new page can be filled at once.
            // The setters can still replace either one with null later.
            _frameList = new FrameList<Frame>();
            _layoutCangeList = new List<LayoutChange>();
        }

        #region プロパティ

        /// <summary>
        /// 新しいIDを取得します。
        /// </summary>
        public static ulong NextInstanceID
        {
            get
            {
                // Increments before returning, so the first ID is 1 and 0 is not returned until
                // the counter wraps. The counter is shared by all pages, and the constructor does
                // not assign it to PageInstanceId.
                _refCount++;
                return _refCount;
            }
        }

        /// <summary>
        /// ページの属性
        /// </summary>
        public PageType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// ページの属性オプション情報
        /// </summary>
        public int TypeOption
        {
            get
            {
                return _typeOption;
            }
            set
            {
                _typeOption = value;
            }
        }

        /// <summary>
        /// ページID
        /// </summary>
        public int PageId { get; set; }

        /// <summary> ページのインスタンスID </summary>
        public ulong PageInstanceId
        {
            get { return _pageInstanceID; }
            set { _pageInstanceID = value; }
        }

        /// <summary>
        /// 保存し直された時点のレイアウト情報が入っているファイルへのパス
        /// </summary>
        [TagAttribute("FilePath")]
        public string AutoLayoutFilePath { get; set; }

        /// <summary>
        /// レイアウト情報の作成日時
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// ページの構成要素を保有するフレームのリスト
        /// </summary>
        public FrameList<Frame> FrameList
        {
            get
            {
                return _frameList;
            }
            // Replaces the whole list reference. Frames in the previous list are not disposed
            // here.
            set
            {
                _frameList = value;
            }
        }

        /// <summary> 縦増やすで数量増加された時のファイル。「縦増やす」以外の場合はnull </summary>
        [TagAttribute("FilePath")]
        public string AddVerticalFilePath { get; set; }

        /// <summary> 縦からのみ削るで数量減少された時のファイル。「縦からのみ削る」以外の場合はnull </summary>
        [TagAttribute("FilePath")]
        public string DelVerticalFilePath { get; set; }

        /// <summary> 横増やすで数量増加された時のファイル。「横増やす」以外の場合はnull </summary>
        [TagAttribute("FilePath")]
        public string AddHorizonFilePath { get; set; }

        /// <summary> 横からのみ削るで数量減少された時のファイル。「横からのみ削る」以外の場合はnull </summary>
        [TagAttribute("FilePath")]
        public string DelHorizonFilePath { get; set; }

        /// <summary> 縦増やすで数量増加された時のファイル。「縦増やす」以外の場合はnull </summary>
        [TagAttribute("FilePath")]
        public string AddPanoramaVerticalFilePath { get; set; }

        /// <summary> 縦からのみ削るで数量減少された時のファイル。「縦からのみ削る」以外の場合はnull </summary>
        [TagAttribute("FilePath")]
        public string DelPanoramaVerticalFilePath { get; set; }

        /// <summary> 横増やすで数量増加された時のファイル。「横増やす」以外の場合はnull </summary>
        [TagAttribute("FilePath")]
        public string AddPanoramaHorizonFilePath { get; set; }

        /// <summary> 横からのみ削るで数量減少された時のファイル。「横からのみ削る」以外の場合はnull </summary>
        [TagAttribute("FilePath")]
        public string DelPanoramaHorizonFilePath { get; set; }

        /// <summary>
        /// ページの変更リスト
        /// </summary>
        public List<LayoutChange> LayoutCangeList
        {
            get
            {
                return _layoutCangeList;
            }
            set
            {
                _layoutCangeList = value;
            }
        }

        #region オンページコメントデータ
        /// <summary>
        /// テキスト入力領域を元にしたフレーム構成を保存するファイルパス
        /// </summary>
        [Tag("FilePath")]
        public string FilePath { get; set; }

        /// <summary>
        /// テキスト入力領域
        /// </summary>
        public Rectangle CommentRegion { get; set; }

        /// <summary>
        /// 前ページビューと後ページビュー。レイアウトを含む
        /// </summary>
        public List<Rectangle> CommentLayoutRegionList { get; set; }
        #endregion

        #region オンページ編集用データ
        /// <summary> スタンプ入力領域 </summary>
        public Rectangle StampRegion { get; set; }

        /// <summary> 元々のページと拡張ページ、の前のページと後のページ </summary>
        public List<Rectangle> StampLayoutRegionList { get; set; }
        #endregion

        /// <summary>
        /// ページの印刷可能領域
        /// </summary>
        public List<Rectangle> PrintRegionList { get; set; }
        #endregion

        #region 破棄
        /// <summary>
        /// 破棄
        /// </summary>
        /// <remarks>ページ内部所有のフレームに保持されるimgオブジェクトは破棄しない。
        /// FrameにDispose処理を導入する場合は、フレーム破棄が発生するタイミングや各オブジェクト内の処理の再整理をしてください。（2012年6月現在）</remarks>
        public void Dispose()
        {
            // フレーム側でDisposeを実行してしまうので、ここで破棄すると二重でDisposeして落ちます。
        }

        /// <summary>
        /// Frame内の画像データのみを破棄
        /// </summary>
        public void DisposeWithFrameData()
        {
            // Disposes every non-null frame and skips null entries. A null FrameList skips the
            // loop, but the flag is still set afterwards.
            if (this.FrameList != null)
            {
                FrameList.ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.Dispose();
                            // Clears only the lambda's parameter. The disposed frames stay in
                            // FrameList, and the flag set below is the record that they were
                            // disposed.
                            x = null;
                        }
                    });
            }
            // The field is volatile, so a read of IsDisposeWithFrameData on another thread sees
            // this write.
            _isDisposeWithFrameData = true;
        }
        #endregion

        /// <summary>
        /// 選択中のデザイン
        /// </summary>
        public Design SelectDesign
        {
            get { return _selectDesign; }
            set { _selectDesign = value; }
        }

        /// <summary> プレビュー画像の名前。前後左右の４枚 </summary>
        public string[] PreviewFileName
        {
            get { return _previewFileName; }
            set { _previewFileName = value; }
        }

        /// <summary> 再合成が必要かどうか(=前後ページの差替を行ったかどうか) </summary>
        public bool NeedCompose
        {
            get { return _needCompose; }
            set
            {
                // 再合成が必要なら、最後に再合成を行う
                if (value)
                {
                    // Only a true value is pushed to the shared screen data. Setting false clears
                    // this page's flag but leaves IsRequireFinalCompose as it was, so once any
                    // page asks for recomposition the final compose stays requested.
                    ServiceApp.Common.Data.CommonData.GetInstance().ScreenData.IsRequireFinalCompose = true;
                }
                _needCompose = value;
            }
        }

        /// <summary> ページの種類を表すアイコン画像パス </summary>
        public string Icon { get; set; }

        /// <summary> ページの表示名 </summary>
        public string TypeName { get; set; }

        /// <summary> ページの表示名(多言語対応) </summary>
        public DisplayNameDictionary DisplayName { get; set; }

        /// <summary> デフォルトの特殊コマのフレームID。フレームが削除されても，このIDを取得するために必要。 </summary>
        public int DigestFrameID
        {
            get { return _digestFrameID; }
            set { _digestFrameID = value; }
        }

        /// <summary> Disposeにより、Frame内のデータはDispose済み かどうか </summary>
        public bool IsDisposeWithFrameData { get { return _isDisposeWithFrameData; } }

        #region 複製
        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // The constructor creates fresh empty lists, but the lines below overwrite them with
            // this page's own lists.
            Page page = new Page();

            page.FilePath = this.FilePath;

            page.AddHorizonFilePath = this.AddHorizonFilePath;
            page.AddPanoramaHorizonFilePath = this.AddPanoramaHorizonFilePath;
            page.AddPanoramaVerticalFilePath = this.AddPanoramaVerticalFilePath;
            page.AddVerticalFilePath = this.AddVerticalFilePath;
            page.AutoLayoutFilePath = this.AutoLayoutFilePath;
            page.CreateDate = this.CreateDate;
            page.DelHorizonFilePath = this.DelHorizonFilePath;
            page.DelPanoramaHorizonFilePath = this.DelPanoramaHorizonFilePath;
            page.DelPanoramaVerticalFilePath = this.DelPanoramaVerticalFilePath;
            page.DelVerticalFilePath = this.DelVerticalFilePath;
            // The frame list is assigned as it is, not cloned. LayoutCangeList, the comment and
            // stamp region lists, PrintRegionList and the preview file-name array are shared the
            // same way, so changes made through either page show in both.
            page.FrameList = this.FrameList;
            page.Type = this.Type;
            page.TypeOption = this.TypeOption;
            page.LayoutCangeList = this.LayoutCangeList;
            page.PageId = this.PageId;
            // Copied rather than taken from NextInstanceID, so the copy carries the same instance
            // ID as the original.
            page.PageInstanceId = this.PageInstanceId;

            // The design is cloned only when it has a middle-page design. Otherwise the copy's
            // SelectDesign stays null even if this page has a design.
            if (SelectDesign != null && SelectDesign.SelectedMiddlePageDesign != null)
            {
                page.SelectDesign = (Design)this.SelectDesign.Clone();
            }

            page._previewFileName = _previewFileName;
            page.CommentRegion = this.CommentRegion;
            page.CommentLayoutRegionList = this.CommentLayoutRegionList;
            page.StampRegion = this.StampRegion;
            page.StampLayoutRegionList = this.StampLayoutRegionList;
            page.DisplayName = this.DisplayName;

            // Each entry is cloned into a new list, so editing the copy's preview entries leaves
            // the original's alone. A null list stays null in the copy.
            if (this.PreviewInfo != null)
            {
                page.PreviewInfo = new List<PreviewInfo>();
                foreach (PreviewInfo info in this.PreviewInfo)
                {
                    PreviewInfo clone = (PreviewInfo)info.Clone();
                    page.PreviewInfo.Add(clone);
                }
            }

            page.PrintRegionList = this.PrintRegionList;
            // Set through the property, so every Clone also sets IsRequireFinalCompose on the
            // shared screen data.
            page.NeedCompose = true;
            page.Icon = this.Icon;
            page.TypeName = this.TypeName;
            page.DigestFrameID = this.DigestFrameID;

            return page;
        }

        #endregion
    }
}
