/*
 * Holds the state that screens pass to one another as the user moves through the application. This
 * includes thumbnail display options, which screen opened the previewer, analysis start or
 * re-order, counts of added stamps and comments, date filters, selected media, popup flags and
 * order options. Almost every member is a plain property over a field, with no checks, so any
 * value is accepted. Initialize turns integer settings from the configuration file into the
 * internal sort type and display flags. CleanUp returns a chosen subset of members to their
 * defaults, and all other members keep their values. Properties marked XmlIgnore are skipped when
 * XmlSerializer writes or reads the object.
 */
using System;
using System.Collections.Generic;
using ServiceApp.Common.Controller;
using ServiceApp.YAHomePC.Data;
using System.Xml.Serialization;

namespace ServiceApp.Common.Data
{
    /// <summary>
    /// 画面遷移情報
    /// </summary>
    public class ScreenData
    {
        /// <summary>
        /// サムネールサイズ
        /// </summary>
        private ThumbnailSizeEnum _thumbnailSize;
        /// <summary>
        /// サムネール画像ソート種別
        /// </summary>
        private SortType _thumbnailSortType;
        /// <summary>
        /// 一時停止画面ID
        /// </summary>
        private string _suspendScreenId = string.Empty;
        /// <summary>
        /// ファイルリストコントローラ
        /// </summary> 
        private IFileListControllerTemplate _fileListController;
        /// <summary>
        /// 写真データ取込完了画面で"追加"ボタンで遷移してきておうかどうか
        /// </summary>        
        private bool _isAddMedia;
        /// <summary>
        /// PBAssistを使用しないか
        /// </summary>
        private bool _notUsePBAssist;
        /// <summary>
        /// コメント編集画面から入った
        /// </summary> 
        private bool _isEditComment;
        /// <summary>
        /// スタンプ編集画面から入った
        /// </summary> 
        private bool _isEditStamp;
        /// <summary>
        /// 注文画面のタイトル入力欄で文字の全角半角が異なることを知らせるポップアップを
        /// 表示可能か
        /// </summary> 
        private bool _isShowTitleTextWarning = true;
        /// <summary>
        /// 表紙編集確認のポップアップを表示可能か
        /// </summary> 
        private bool _isShowCoverEditPopup = true;
        /// <summary>
        /// 選択されているページのインデックスを保持する
        /// </summary>
        public int LastSelectedPageIndex = -1;
        /// <summary>
        /// 真ん中にあるプレビューに表示させるページ番号を格納
        /// </summary>
        private int _currentPreviewMiddlePageNumber;
        /// <summary>
        /// コメントプレビュー画面から戻ったかどうか
        /// </summary>
        private bool _isReturnCommentScreen;
        /// <summary>
        /// スタンププレビュー画面から戻ったかどうか
        /// </summary>
        private bool _isReturnStampScreen;
        /// <summary>
        /// コメントプレビュー画面内ページ番号を格納
        /// </summary>
        private int _currentCommentPageNumber;
        /// <summary>
        /// スタンププレビュー画面内ページ番号を格納
        /// </summary>
        private int _currentStampPageNumber;
        /// <summary>
        /// 対象年月日Fromの年月日
        /// </summary>
        private DateTime? _startYMD;
        /// <summary>
        /// 対象年月日Endの年月日
        /// </summary>
        private DateTime? _endYMD;

        /// <summary>
        /// 選択された画像ファイルの絶対パスのリスト
        /// </summary>
        private Dictionary<YAPCSelectMediaType, List<string>> _selectedImagePathList;
        /// <summary>
        /// プレビュー画面がどの画面から起動されたかの画面ID
        /// </summary> 
        private string _prevScreenIDForPreviewer;
        /// <summary>
        /// デザイン変更フォーム起動時に指定されたページ種別
        /// </summary> 
        private PageType _currentPageTypeForChgDesign;
        /// <summary>
        /// 画像追加ボタン押下数
        /// </summary> 
        private int _addStampBtnClickCount;
        /// <summary>
        /// 文字追加ボタン押下数
        /// </summary> 
        private int _addCommentBtnClickCount;

        /// <summary>
        /// 解析開始画面から各解析タイプ画面へ遷移したかどうか
        /// </summary> 
        public bool IsShowDate
        {
            // Auto-property that starts false; CleanUp sets it back to false.
            get;
            set;
        }

        /// <summary>
        /// 解析開始画面がどの画面のＦＯＷから呼び出されているか
        /// </summary> 
        private string _prevScreenIDForIOAnalyze;

        /// <summary>
        /// フォトフレームにて、「フォトフレーム画像のみ使用する」の
        /// チェックボックスの結果。
        /// </summary>
        /// <remarks>
        /// アルバム作成で使用される。
        /// 0:ON,1:OFF
        /// </remarks>
        private bool _isFaceDetectedImageOnly;

        /// <summary>
        /// バックアップ注文かどうか
        /// </summary>
        private bool _isBackupOrder;

        /// <summary>
        /// パーソナライズされたレイアウトを利用するか否か
        /// </summary>
        private bool _enablePersonalizedLayout;

        /// <summary>
        /// コンポーズに使用する画像の拡張子がJFIFであるか
        /// </summary>
        private bool _isLayoutWithJFIFImage;

        /// <summary>
        /// 選択中のフレームのインスタンスコードを保持
        /// </summary>
        public ulong CurrentFrameInstanceId
        {
            get { return _currentFrameInstanceId; }
            set { _currentFrameInstanceId = value; }
        }
        /// <summary>
        /// Starts at ulong.MaxValue until a frame's instance id is stored, so zero is not the unset
        /// value here.
        /// </summary>
        private ulong _currentFrameInstanceId = ulong.MaxValue;

        /// <summary>
        /// ログイン状態の取得/設定します。
        /// </summary>
        public bool IsLogin
        {
            get;
            set;
        }

        /// <summary>
        /// 注文履歴を取るかどうかの取得/設定します。
        /// </summary>
        public bool GetOrderHistory
        {
            get
            {
                return _getOrderHistory;
            }
            set
            {
                _getOrderHistory = value;
            }
        }
        /// <summary>
        /// Starts true, so the order history is fetched unless a caller turns it off. CleanUp does
        /// not touch it.
        /// </summary>
        private bool _getOrderHistory = true;

        /// <summary>
        /// 新規オーダーかどうか[True:新規オーダー / False:続きからオーダー]
        /// </summary>
        public bool NewOrder
        {
            get
            {
                return _newOrder;
            }
            set
            {
                _newOrder = value;
            }
        }
        /// <summary>
        /// Starts true, meaning a new order. CleanUp does not reset it, so the value stays as last
        /// set until a caller changes it.
        /// </summary>
        private bool _newOrder = true;

        /// <summary>
        /// Re-Orderを起動した際の、1つ前の画面IDを保持します。
        /// </summary>
        public string PrevScreenIDForReOrder
        {
            get
            {
                return _prevScreenIDForReOrder;
            }
            set
            {
                _prevScreenIDForReOrder = value;
            }
        }
        /// <summary>
        /// Null until a screen stores its id when Re-Order starts. CleanUp sets it back to null.
        /// </summary>
        private string _prevScreenIDForReOrder;

        /// <summary>
        /// アルバムを作り直すかどうか
        /// </summary>
        public bool IsRestartAlbum
        {
            get { return _isRestartAlbum; }
            set { _isRestartAlbum = value; }
        }
        private bool _isRestartAlbum;

        /// <summary>
        /// 最終画像編集コンポーズを行うかどうか
        /// </summary>
        [XmlIgnore()]
        public bool IsRequireFinalCompose
        {
            // Marked XmlIgnore, so the flag is left out of the XML form. CleanUp resets it to
            // false.
            get { return _isRequireFinalCompose; }
            set { _isRequireFinalCompose = value; }
        }
        private bool _isRequireFinalCompose;

        /// <summary>
        /// 0501画面のBackボタン表示設定
        /// </summary>
        public bool VisibleBackButton0501
        {
            get { return _visibleBackButton0501; }
            set { _visibleBackButton0501 = value; }
        }
        /// <summary>
        /// The Back button on screen 0501 is shown by default.
        /// </summary>
        private bool _visibleBackButton0501 = true;

        /// <summary>
        /// ポップアップ表示処理フラグ
        /// </summary>
        public ShowPopupFlagHolder ShowPopupFlagHolder
        {
            get { return _showPopupFlagHolder; }
            set { _showPopupFlagHolder = value; }
        }
        /// <summary>
        /// Each ScreenData gets a new holder, so both of its first-display flags start true. The
        /// setter can replace the holder, even with null, and CleanUp never touches it.
        /// </summary>
        private ShowPopupFlagHolder _showPopupFlagHolder = new ShowPopupFlagHolder();

        /// <summary>
        /// 画面遷移時にWaitCircleを表示させるか
        /// </summary>
        public bool ShowWaitCircleWhilePageLoading
        { 
            get { return _showWaitCircleWhilePageLoading; } 
            set { _showWaitCircleWhilePageLoading = value; } 
        }
        /// <summary>
        /// Starts false, so no wait circle is shown during page loads until a caller enables it.
        /// </summary>
        private bool _showWaitCircleWhilePageLoading;

        /// <summary>
        /// 選択された画像（動画）ファイルの情報リストの取得/設定を行います。
        /// </summary>
        [XmlIgnore()]
        public List<ExpandedNodeInfo> ExpandedNodeInfoList
        {
            get { return _expandedNodeInfoList; }
            set { _expandedNodeInfoList = value; }
        }
        /// <summary>
        /// Created empty so callers can add entries at once. CleanUp empties this same list in
        /// place instead of replacing it.
        /// </summary>
        private List<ExpandedNodeInfo> _expandedNodeInfoList = new List<ExpandedNodeInfo>();

        /// <summary>
        /// プレビュー画面がどの画面から起動されたかの画面ID
        /// </summary>
        public string PrevScreenIDForPreviewer
        {
            get
            {
                return _prevScreenIDForPreviewer;
            }
            set
            {
                _prevScreenIDForPreviewer = value;
            }
        }

        /// <summary>
        /// デザイン変更フォーム起動時に指定されたページ種別
        /// </summary>
        public PageType CurrentPageTypeForChgDesign
        {
            get
            {
                return _currentPageTypeForChgDesign;
            }
            set
            {
                _currentPageTypeForChgDesign = value;
            }
        }

        /// <summary>
        /// 画像追加ボタン押下数
        /// </summary>
        public int AddStampBtnClickCount
        {
            get
            {
                // Both button counts start at 0 and change only when callers set them. CleanUp
                // sets both back to 0.
                return _addStampBtnClickCount;
            }
            set
            {
                _addStampBtnClickCount = value;
            }
        }

        /// <summary>
        /// 文字追加ボタン押下数
        /// </summary>
        public int AddCommentBtnClickCount
        {
            get
            {
                return _addCommentBtnClickCount;
            }
            set
            {
                _addCommentBtnClickCount = value;
            }
        }

        /// <summary>
        /// サムネール画像ファイルの表示日付を表示・非表示
        /// </summary>
        public Boolean CanDrawDate
        {
            // Set from the configuration value by Initialize, or directly by callers. Starts
            // false.
            get;
            set;
        }

        /// <summary>
        /// サムネール画像ファイルのファイル名を表示・非表示
        /// </summary>
        public Boolean CanDrawFileName
        {
            get;
            set;
        }

        /// <summary>
        /// 対象年月日Fromの年月日
        /// </summary>
        public DateTime? StartYMD
        {
            get
            {
                // Null means no start date is set. CleanUp clears both StartYMD and EndYMD to
                // null.
                return _startYMD;
            }
            set
            {
                _startYMD = value;
            }
        }

        /// <summary>
        /// 対象年月日Endの年月日
        /// </summary>
        public DateTime? EndYMD
        {
            get
            {
                return _endYMD;
            }
            set
            {
                _endYMD = value;
            }
        }

        /// <summary>
        /// 対象年月日Fromの日付時刻の取得/設定を行います。
        /// </summary>
        public DateTime? StartDate
        {
            // Separate from StartYMD, and not reset by CleanUp.
            get;
            set;
        }

        /// <summary>
        /// 一時停止画面IDの取得/設定を行います。
        /// </summary>
        public string SuspendScreenId
        {
            get
            {
                // Starts as an empty string, not null.
                return _suspendScreenId;
            }
            set
            {
                _suspendScreenId = value;
            }
        }

        /// <summary>
        /// サムネールサイズの取得/設定を行います。
        /// </summary>
        public ThumbnailSizeEnum ThumbnailSize
        {
            get
            {
                // Has no initializer, so it holds the enum's default value until assigned.
                return _thumbnailSize;
            }
            set
            {
                _thumbnailSize = value;
            }
        }

        /// <summary>
        /// サムネール画像ソート種別の取得/設定を行います。
        /// </summary>
        public SortType ThumbnailSortType
        {
            get
            {
                return _thumbnailSortType;
            }
            set
            {
                _thumbnailSortType = value;
            }
        }

        /// <summary>
        /// 選択された画像ファイルの絶対パスのリストの取得/設定を行います。
        /// </summary>
        [XmlIgnore()]
        public Dictionary<YAPCSelectMediaType, List<string>> SelectedImagePathList
        {
            // Has no initializer and stays null until a caller assigns a dictionary, so readers
            // must check for null as CleanUp does.
            get { return _selectedImagePathList; }
            set { _selectedImagePathList = value; }
        }

        /// <summary>
        /// ファイルリストコントローラの取得/設定を行います。
        /// </summary> 
        [XmlIgnore()]
        public IFileListControllerTemplate FileListController
        {
            get { return _fileListController; }
            set { _fileListController = value; }
        }

        /// <summary>
        /// 写真データ取込完了画面で"追加"ボタンで遷移してきておうかどうか
        /// </summary>        
        [XmlIgnore()]
        public bool IsAddMedia
        {
            get
            {
                return _isAddMedia;
            }
            set
            {
                _isAddMedia = value;
            }
        }

        /// <summary>
        /// PBAssistを使用しないかどうかの取得/設定を行います。
        /// </summary>
        public bool NotUsePBAssist
        {
            get { return _notUsePBAssist; }
            set { _notUsePBAssist = value; }
        }
        
        /// <summary>
        /// コメント編集画面から入った
        /// </summary> 
        [XmlIgnore()]
        public bool IsEditComment
        {
            get { return _isEditComment; }
            set { _isEditComment = value; }
        }

        /// <summary>
        /// スタンプ編集画面から入った
        /// </summary> 
        [XmlIgnore()]
        public bool IsEditStamp
        {
            get { return _isEditStamp; }
            set { _isEditStamp = value; }
        }

        /// <summary>
        /// 注文画面のタイトル入力欄で文字の全角半角が異なることを知らせるポップアップを
        /// 表示可能か
        /// </summary> 
        public bool IsShowTitleTextWarning
        {
            // Starts true, but CleanUp sets it to false. After a cleanup the warning popup stays
            // off until a caller sets this again.
            get { return _isShowTitleTextWarning; }
            set { _isShowTitleTextWarning = value; }
        }

        /// <summary>
        /// 表紙編集確認のポップアップを表示可能か
        /// </summary> 
        public bool IsShowCoverEditPopup
        {
            // Starts true and is not touched by CleanUp.
            get { return _isShowCoverEditPopup; }
            set { _isShowCoverEditPopup = value; }
        }

        #region CommentFlame&StampFlame(ScreenNumber:0312,0313,0314,0322,0323,0324) Property
        /// <summary>
        /// 真ん中にあるプレビューに表示させるページ番号を格納
        /// </summary>        
        public int CurrentPreviewMiddlePageNumber
        {
            // The page numbers in this region are not reset by CleanUp.
            get { return _currentPreviewMiddlePageNumber; }
            set { _currentPreviewMiddlePageNumber = value; }
        }

        /// <summary>
        /// コメントプレビュー画面から戻ったかどうか
        /// </summary>   
        public bool IsReturnCommentScreen
        {
            get { return _isReturnCommentScreen; }
            set { _isReturnCommentScreen = value; }
        }

        /// <summary>
        /// スタンププレビュー画面から戻ったかどうか
        /// </summary>   
        public bool IsReturnStampScreen
        {
            get { return _isReturnStampScreen; }
            set { _isReturnStampScreen = value; }
        }

        /// <summary>
        /// コメントプレビュー画面内ページ番号を格納
        /// </summary>   
        public int CurrentCommentPageNumber
        {
            get { return _currentCommentPageNumber; }
            set { _currentCommentPageNumber = value; }
        }

        /// <summary>
        /// スタンププレビュー画面内ページ番号を格納
        /// </summary>   
        public int CurrentStampPageNumber
        {
            get { return _currentStampPageNumber; }
            set { _currentStampPageNumber = value; }
        }
        #endregion

        /// <summary>
        /// 解析開始画面がどの画面のＦＯＷから呼び出されているか
        /// </summary> 
        public string PrevScreenIDForIOAnalyze
        {
            get
            {
                return _prevScreenIDForIOAnalyze;
            }
            set
            {
                _prevScreenIDForIOAnalyze = value;
            }
        }

        /// <summary>
        /// フォトフレームにて、「フォトフレーム画像のみ使用する」の
        /// チェックボックスの結果。
        /// 0:ON,1:OFF
        /// </summary>
        /// <remarks>
        /// アルバム作成で使用される。
        /// </remarks>
        public bool IsFaceDetectedImageOnly
        {
            get
            {
                return _isFaceDetectedImageOnly;
            }
            set
            {
                _isFaceDetectedImageOnly = value;
            }
        }

        /// <summary>
        /// バックアップ注文かどうか
        /// </summary>        
        public bool IsBackupOrder
        {
            get 
            {
                return _isBackupOrder;
            }
            set 
            {
                _isBackupOrder = value; 
            }
        }

        /// <summary>
        /// 選択されたアルバムがマイピンナップバインダーか否か
        /// </summary>
        public bool IsSelectedMPB
        {
            get { return _isSelectedMPB; }
            set { _isSelectedMPB = value; }
        }
        private bool _isSelectedMPB;

        /// <summary>
        /// パーソナライズされたレイアウトを利用するか否か
        /// </summary>
        public bool EnablePersonalizedLayout
        {
            get 
            {
                return _enablePersonalizedLayout;
            }
            set 
            {
                _enablePersonalizedLayout = value;
            }
        }

        /// <summary>
        /// コンポーズに使用する画像の拡張子がJFIFであるか
        /// </summary>
        public bool IsLayoutWithJFIFImage
        {
            get { return _isLayoutWithJFIFImage; }
            set { _isLayoutWithJFIFImage = value; }
        }

        /// <summary>
        /// 初期化処理(値によっては、値を調整する)
        /// 「値を調整」とは、当プログラム内部で使う値へと
        /// 値の変更を行うことを指す。
        /// </summary>
        /// <param name="thumbnailSortType">設定ファイルから取得した、サムネールソート種別</param>
        /// <param name="canDrawDate">設定ファイルから取得した、日付表示可否フラグ</param>
        /// <param name="canDrawFileName">設定ファイルから取得した、ファイル名表示可否フラグ</param>
        public void Initialize(int thumbnailSortType, int canDrawDate, int canDrawFileName)
        {
            // Only the three listed enum values change the sort. Any other integer goes to default
            // and leaves ThumbnailSortType as it was, which is the default SortType if it was
            // never assigned.
            switch (thumbnailSortType)
            {
                case (int)ThumbnailSortTypeEnum.SORT_ASC_BY_DATETIME:
                    this.ThumbnailSortType = SortType.Sort_DateTime_Asc;
                    break;
                case (int)ThumbnailSortTypeEnum.SORT_DESC_BY_DATETIME:
                    this.ThumbnailSortType = SortType.Sort_DateTime_Desc;
                    break;
                case (int)ThumbnailSortTypeEnum.SORT_ASC_BY_FILENAME:
                    this.ThumbnailSortType = SortType.Sort_FileName_Asc;
                    break;
                default:
                    //switch文のdefaultでは何もしない
                    break;
            }

            // Only an exact match with YES turns date drawing on. Every other integer, including
            // unexpected values, gives false.
            if (canDrawDate == (int)CanDrawDateEnum.YES)
            {
                CanDrawDate = true;
            }
            else
            {
                CanDrawDate = false;
            }
            // The same rule applies to file names: any value other than YES turns the flag off.
            if (canDrawFileName == (int)CanDrawFileNameEnum.YES)
            {
                CanDrawFileName = true;

            }
            else
            {
                CanDrawFileName = false;
            }

        }
        /// <summary>
        /// 各種プロパティ初期化（初期化の必要なプロパティだけ）
        /// ※異常終了時に画面遷移情報を初期化する際の処理
        /// </summary>
        public void CleanUp()
        {
            // Only the members below are reset. Thumbnail options, login state, NewOrder,
            // GetOrderHistory, the popup holder, page numbers, StartDate and the previewer and
            // analysis screen ids keep their values.
            IsRestartAlbum = false;
            IsShowTitleTextWarning = false;
            // The dictionary can be null because it has no initializer. When present it is cleared
            // in place, so every reference to that same dictionary sees it empty.
            if (SelectedImagePathList != null)
            {
                SelectedImagePathList.Clear();
            }
            // This list is null only if a caller assigned null. Otherwise it is also cleared in
            // place.
            if (ExpandedNodeInfoList != null)
            {
                ExpandedNodeInfoList.Clear();
            }
            StartYMD = null;
            EndYMD = null;
            IsFaceDetectedImageOnly = false;
            AddStampBtnClickCount = 0;
            AddCommentBtnClickCount = 0;
            IsShowDate = false;
            IsRequireFinalCompose = false;
            // Null again, as before any Re-Order started.
            PrevScreenIDForReOrder = null;
            IsBackupOrder = false;
            EnablePersonalizedLayout = false;
            IsLayoutWithJFIFImage = false;
        }
    }
}
