/*
 * A thumbnail selector for photobook assist items. SetPBAssistDataSource shows the first image of
 * each PBAssist as a thumbnail and keeps the PBAssist list beside it, so a box's 1-based
 * BookNumber indexes back into that list. Boxes made by CreateThumbnailBoxInstanceSmall send
 * clicks to PBAssistSelector_PBAssistSelected. That handler raises a cancelable before-event,
 * toggles IsSelected, raises a changed event and repaints the box. Overrides fix the thumbnail
 * type to Middle and leave titles and file names blank, and Dispose detaches the selection handler
 * from the base box lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ServiceApp.Common.Exception;
using ServiceApp.Common.Data;

namespace YearAlbum.View
{
    /// <summary>
    /// フォトブック簡単作成（画像一覧）用サムネイルセレクタ
    /// </summary>
    public partial class ThumbnailSelector4PBAssist : ThumbnailSelector
    {
        #region プロパティ
        /// <summary>
        /// フォトブック簡単作成用の情報
        /// </summary>
        private List<PBAssist> _pbAssistList = new List<PBAssist>();

        /// <summary>
        /// フォトブック簡単作成用の情報（そのページの現在３件）
        /// </summary>
        public List<PBAssist> PbAssistList
        {
            get
            {
                return _pbAssistList;
            }
            // Unlike SetPBAssistDataSource, assigning here leaves DataList unchanged, so the
            // thumbnails and this list are not re-paired.
            set
            {
                _pbAssistList = value;
            }
        }

        /// <summary>
        /// Overridden only to pass straight through to the base property.
        /// </summary>
        public override List<ImageData> DataList
        {
            get
            {
                return base.DataList;
            }
            set
            {
                base.DataList = value;
            }
        }
        #endregion

        #region ctor.
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ThumbnailSelector4PBAssist()
        {
            InitializeComponent();
        }
        #endregion

        #region イベント
        /// <summary>
        /// フォトブック簡単作成の画像が選択される前
        /// </summary>
        public event BeforePBAssistSelectEventHandler BeforePBAssistSelectChanged;
        /// <summary>
        /// フォトブック簡単作成の画像が選択された
        /// </summary>
        public event EventHandler PBAssistSelectChanged;
        /// <summary>
        /// フォトブック簡単作成の原稿が拡大表示のボタンが押された
        /// </summary>
        public event EventHandler PBImageViewBtnClicked;
        #endregion

        #region メソッド
        /// <summary>
        /// フォトブック簡単作成のデータソース（３件の場合）
        /// </summary>
        /// <param name="pbList"></param>
        public void SetPBAssistDataSource(List<PBAssist> pbList)
        {
            Singlton.Log.LogMethodStart();

            try
            {
                // Each PBAssist supplies only the first entry of its ImageList, so thumbnail
                // position n matches pbList[n]. An item with an empty ImageList throws here, and
                // that error is wrapped below.
                List<ImageData> imageList = new List<ImageData>();
                foreach (PBAssist asist in pbList)
                {
                    imageList.Add(asist.ImageList.List[0]);
                }
                DataList = imageList;
                _pbAssistList = pbList;
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                // Non-ServiceAppException errors are rewrapped with their own message, and the
                // original is kept as the inner exception.
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ASERRORCODE, exception.Message, exception);
            }
            finally
            {
                Singlton.Log.LogMethodEnd();
            }
        }
        /// <summary>
        /// 拡大表示のボタンが押されたのリレイ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PBAssistSelector_PBImageViewBtnClicked(object sender, EventArgs e)
        {
            // Relays the box's button click to subscribers with the box, not this selector, as the
            // sender.
            if (PBImageViewBtnClicked != null)
            {
                this.PBImageViewBtnClicked(sender, e);
            }
        }
        /// <summary>
        /// 原稿ページ番号を設定する（フォトブック簡単作成のページ数は１奥なので、ここをOverride）
        /// </summary>
        /// <param name="thumbBox"></param>
        /// <param name="i"></param>
        protected override void SetPBAssistBoxNumber(ThumbnailBox thumbBox, int i)
        {
            // The cast expects every box to be a PBAssistBox, as CreateThumbnailBoxInstanceSmall
            // makes them. The stored number is later read minus one as a list index, so i is
            // expected to start at 1.
            PBAssistBox box = (PBAssistBox)thumbBox;
            box.BookNumber = i;
        }
        /// <summary>
        /// 選択された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PBAssistSelector_PBAssistSelected(object sender, EventArgs e)
        {
            Singlton.Log.LogMethodStart();
            try
            {
                // If the sender is not a PBAssistBox, box is null and the BookNumber access
                // throws, which ends up wrapped as a ServiceAppException.
                PBAssistBox box = sender as PBAssistBox;
                //変更前イベント
                if (BeforePBAssistSelectChanged != null)
                {
                    // BookNumber is 1-based, so a click on box 3 targets PbAssistList[2].
                    PBAssist eventArgsTarget = PbAssistList[box.BookNumber - 1];
                    // The args carry the current IsSelected value and the clicked PBAssist. A
                    // handler that sets Cancel leaves the state unchanged and skips the changed
                    // event and the repaint.
                    BeforePBAssistSelectEventArgs args = new BeforePBAssistSelectEventArgs(eventArgsTarget.IsSelected);
                    args.TargetBook = eventArgsTarget;  //クリックされた原稿のPBAssistを渡す
                    this.BeforePBAssistSelectChanged(this, args);
                    if (args.Cancel)
                    {
                        //Cancel指定でイベント処理を終了する
                        return;
                    }
                    //選択状態を反転させる
                    PbAssistList[box.BookNumber - 1].IsSelected = !PbAssistList[box.BookNumber - 1].IsSelected;
                }
                else
                {
                    //変更前イベントがない場合
                    //選択状態を反転させる
                    PbAssistList[box.BookNumber - 1].IsSelected = !PbAssistList[box.BookNumber - 1].IsSelected;
                }

                // Raised only after the toggle, with the clicked box as sender, so subscribers
                // already see the new IsSelected value.
                if (this.PBAssistSelectChanged != null)
                {
                    this.PBAssistSelectChanged(sender, e);
                }

                //枠色などのUI更新を行ってほしいので描画イベントOn
                box.Refresh();
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ASERRORCODE, exception.Message, exception);
            }
            finally
            {
                Singlton.Log.LogMethodEnd();
            }
        }

        /// <summary>
        /// イベントのクリア
        /// </summary>
        private void ClearHandler()
        {
            Singlton.Log.LogMethodStart();
            try
            {
                // Either base box list may be null or hold null entries, and only the selection
                // handler is detached from each box that is present.
                if (_currentpList != null)
                {
                    foreach (PBAssistBox pbBox in _currentpList)
                    {
                        if (pbBox != null)
                        {
                            pbBox.PBAssistSelectChanged -= new EventHandler(PBAssistSelector_PBAssistSelected);
                        }
                    }
                }
                if (_nextpList != null)
                {
                    foreach (PBAssistBox pbBox in _nextpList)
                    {
                        if (pbBox != null)
                        {
                            pbBox.PBAssistSelectChanged -= new EventHandler(PBAssistSelector_PBAssistSelected);
                        }
                    }
                }
            }
            catch (ServiceAppException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new ServiceAppException(Errorlevel.Error, ErrorCode.ASERRORCODE, exception.Message, exception);
            }
            finally
            {
                Singlton.Log.LogMethodEnd();
            }
        }

        /// <summary>
        /// リソースをクリーンアップします
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are cleared and components disposed only on an explicit dispose with a
            // non-null container; base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                ClearHandler();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ThumbBox作成
        /// </summary>
        /// <param name="currentIndex"></param>
        /// <returns></returns>
        /// <remarks>サイズ違いバージョンから利用される</remarks>
        protected override ThumbnailBox CreateThumbnailBoxInstanceSmall(int currentIndex)
        {
            //小さいサムネイルセレクタの場合は、originalイベントをはずしておく
            PBAssistBox box = new PBAssistBox(this, currentIndex);
            // Removing before adding keeps exactly one subscription per handler, because removing
            // a delegate that is not attached does nothing.
            box.PBAssistSelectChanged -= new EventHandler(PBAssistSelector_PBAssistSelected);
            box.PBAssistSelectChanged += new EventHandler(PBAssistSelector_PBAssistSelected);

            box.PBImageViewBtnClicked -= new EventHandler(PBAssistSelector_PBImageViewBtnClicked);
            box.PBImageViewBtnClicked += new EventHandler(PBAssistSelector_PBImageViewBtnClicked);
            return box;
        }

        /// <summary>
        /// Thumbnail種別を取得
        /// </summary>
        /// <param name="currentImageData"></param>
        /// <param name="isFirstItemInPage"></param>
        /// <param name="currentImageIndex"></param>
        /// <returns></returns>
        protected override ThumbailBaseType GetCurrentImageType(ImageData currentImageData, bool isFirstItemInPage, int currentImageIndex)
        {
            // Every item gets the Middle type, whatever its image, page position or index.
            return ThumbailBaseType.Middle;
        }
        /// <summary>
        /// 画像タイトルを取得
        /// </summary>
        /// <param name="currentImageData"></param>
        /// <param name="isFirstItemInPage"></param>
        /// <returns></returns>
        protected override string GetCurrentImageTitle(ImageData currentImageData, bool isFirstItemInPage)
        {
            //タイトルは中央背景となるが、PBAssistは表示ファイル名を指定しない限り、表示しない。
            return string.Empty;
        }
        /// <summary>
        /// ファイル名を取得する
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected override string GetCurrentFileName(int index)
        {
            // Every index yields an empty file name, so no file name is shown under the photobook
            // thumbnails.
            return string.Empty;
        }
        /// <summary>
        /// ロード後処理
        /// </summary>
        protected override void InitialThumbnailSelectorOnLoad()
        {
            //フォトブック簡単作成用の表示パネルをサムネイル選択パネルより前面にする
            CalculateThumbnailLayout(_imageList.Count);
            // The layout is calculated for the current image count before panel1 is raised above
            // the selector panel and the base load steps run.
            this.panel1.BringToFront();
            base.InitialThumbnailSelectorOnLoad();
        }
        #endregion

        /// <summary>
        /// Handler type for the before-select event, which receives the cancelable args with the
        /// clicked PBAssist.
        /// </summary>
        public delegate void BeforePBAssistSelectEventHandler(object sender, BeforePBAssistSelectEventArgs e);

        /// <summary>
        /// Extends the base cancelable selection args with the PBAssist of the clicked box, so
        /// handlers can inspect it before deciding to cancel.
        /// </summary>
        public class BeforePBAssistSelectEventArgs : ThumbnailBox.BeforeThumbnailSelectedChangedEventArgs
        {
            public BeforePBAssistSelectEventArgs(bool currentValue) : base(currentValue) { }
            public PBAssist TargetBook { get; set; }
        }

    }
}
