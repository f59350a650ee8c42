/*
 * Provides the shared editing screen for photobook pages. The constructor receives a viewer, and
 * the Load handler docks it, wires its events and shows the page held by PageSeeker. Each page
 * refresh goes through OnChangedCurrentPage and UpdatePageScreen: the page is composed with
 * NewLayout, handed to the viewer, and the page-number boxes and seek buttons are redrawn.
 * Background-design, layout and text-style edits work on the shared PhotoBook and PageSeeker page,
 * and inner-page screens push an undo record before each change. Subclasses must override
 * IsDrawLeftPageNum, IsDrawRightPageNum and CreateChangeLayoutCommand, because the base versions
 * throw.
 */
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Exception;
using NorsaVex.Interfaces;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Screen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using YearAlbum.Controller;
using YearAlbum.Controller.Command;
using YearAlbum.Model;
using LogWriter = NorsaVex.Log.LogWriterCS;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
namespace YearAlbum.View
{
	/// <summary>
	/// フォトブックを編集するページの共通画面です。
	/// </summary>
	public class EditPageScreenBase : PageScreenBase
	{
		#region フィールド

		/// <summary>
		/// PhotoBookViewerを保持するプロパティです。
		/// </summary>
		protected PhotoBookViewer _photoBookViewer;

		/// <summary>
		/// フォトブックの背景を保持するプロパティです。
		/// </summary>
		protected Image _bgPhotoBook;

		/// <summary>
		/// 左ページノンブル描画位置調整用のオフセットです。
		/// </summary>
		private int _offsetPageLeftNumber = EditPageScreenBaseSetting.Default.offset_PageLeftNumber;

		/// <summary>
		/// 右ページノンブル描画位置調整用のオフセットです。
		/// </summary>
		private int _offsetPageRightNumber = EditPageScreenBaseSetting.Default.offset_PageRightNumber;

		/// <summary>
		/// ノンブルに使用するブラシを保持するプロパティです。
		/// </summary>
		private SolidBrush _pageNumFontBrush = new SolidBrush(Color.FromArgb(51, 51, 51));
		/// <summary>
		/// ノンブルに使用するフォントを保持するプロパティです。
		/// </summary>
		private Font _pageNumFont = TextController.ConvertDispFontSizePoint2Pixel(new Font("メイリオ", 8f));

		/// <summary>
		/// レイアウト変更関係の操作をファサーディングするプロパティです。
		/// </summary>
		private ChangeLayoutControlFacade _changeLayoutControlFacade = null;
		#endregion

		#region プロパティ
		/// <summary>
		/// フォトブック背景のイメージファイルパス
		/// </summary>
		protected virtual string BgPhotoBook_ImagePath
		{
			// A null path means Load never loads a background image, and OnPaintBackground then
			// draws only the base background.
			get { return null; }
		}

		/// <summary>
		/// 左ページのノンブルを描画するか判定する値を取得するプロパティです。
		/// </summary>
		/// <remarks>
		/// 継承先でオーバーライドする
		/// </remarks>
		protected virtual bool IsDrawLeftPageNum
		{
			// txt_LeftPage_Paint reads this on every paint of the left number box, so a subclass
			// that does not override it throws on the first paint.
			get { throw new NotImplementedException("IsDrawLeftPageNum"); }
		}

		/// <summary>
		/// 右ページのノンブルを描画するか判定する値を取得するプロパティです。
		/// </summary>
		/// <remarks>
		/// 継承先でオーバーライドする
		/// </remarks>
		protected virtual bool IsDrawRightPageNum
		{
			// Read on every paint of the right number box by txt_RightPage_Paint; the base getter
			// throws, so subclasses must supply a value.
			get { throw new NotImplementedException("IsDrawRightPageNum"); }
		}

		/// <summary>
		/// レイアウト変更コマンドを生成するデリゲートを取得します。
		/// </summary>
		protected virtual CreateChangeLayoutCommand CreateChangeLayoutCommand
		{
			// Read only when the layout button is clicked. The delegate is passed to
			// ChangeLayoutControlFacade, which calls it with the source page and the template page
			// to build the command.
			get { throw new NotImplementedException("CreateChangeLayoutCommand"); }
		}
		#endregion

		#region メソッド

		#region コンストラクタ/デストラクタ
		/// <summary>
		/// EditPageScreenBase
		/// </summary>
		public EditPageScreenBase()
		{
			// This overload builds only the designed controls. _photoBookViewer and
			// _changeLayoutControlFacade stay null, so the Load handler, Activate and layout
			// changes need the overload that takes a viewer.
			LogWriter.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.START_METHOD);

			try
			{
				InitializeComponent();

				// Double buffering paints into an off-screen buffer first, which keeps the custom
				// background and page-number drawing from flickering.
				this.DoubleBuffered = true;
			}
			finally
			{
				LogWriter.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// EditPageScreenBase
		/// </summary>
		/// <param name="pbViewer">表示に使用するPhotoBookViewer</param>
		public EditPageScreenBase(PhotoBookViewer pbViewer)
		{
			LogWriter.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.START_METHOD);

			try
			{
				InitializeComponent();

				this.DoubleBuffered = true;

				// The viewer is only stored here; it is configured and added to _panelPBView in
				// the Load handler.
				_photoBookViewer = pbViewer;

				ViewController.InitializeSoundButton(btnNextPage);
				ViewController.InitializeSoundButton(btnBackPage);

				// The label images overlap the page buttons: for example, btnBackPage covers y 208
				// to 302 while txt_Prev covers y 298 to 311. Bringing the images to the front
				// keeps them drawn above the buttons.
				txt_Next.BringToFront();
				txt_Prev.BringToFront();

				// The facade keeps a reference to this screen so it can reach the viewer, ScreenID
				// and ParentForm when a layout change runs.
				_changeLayoutControlFacade = new ChangeLayoutControlFacade(this);
			}
			finally
			{
				LogWriter.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Trace, NorsaVex.Interfaces.LogMessage.END_METHOD);
			}
		}
		#endregion

		#region Load
		#endregion

		#region スタック/キューを操作して履歴を戻す/進める
		#endregion

		#region コントロール関連
		#region ボタンクリック関係
		#region 画面のロード

		/// <summary>
		/// 画面のローディング時の処理
		/// </summary>
		/// <param name="sender">呼び出し元オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		protected virtual void EditPageScreenBase_Load(object sender, EventArgs e)
		{
			LogWriter.Instance.WriteLog (LogLevel.Trace, LogMessage.START_METHOD);

			try {
				// The page is assigned before the viewer joins the panel, so its first paint
				// already shows the page PageSeeker holds.
				_photoBookViewer.CurrentPage = PageSeeker.Instance.CurrenrtPage;
				_photoBookViewer.Name = "photoBookViewer";
				_photoBookViewer.Dock = DockStyle.Fill;
				_photoBookViewer.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

				if(BgPhotoBook_ImagePath != null)
				{
					// The image is kept for the screen's lifetime and released in Dispose.
					_bgPhotoBook = Image.FromFile(BgPhotoBook_ImagePath);
				}

				// With DockStyle.Fill, the viewer takes the panel's whole client area, so its
				// coordinates line up with the panel's origin; OnPaintBackground relies on that.
				_panelPBView.Controls.Add (_photoBookViewer);
				_photoBookViewer.IsPreviewMode = false;
				_photoBookViewer.InitialOperationBtn ();
				_photoBookViewer.CommentText = null;

				// Each handler is removed before it is added, so running Load again leaves each
				// viewer handler registered once rather than twice.
				_photoBookViewer.CurrentSelectedFrameChanged -= this.OnChangeCurrentFrame;
				_photoBookViewer.CurrentSelectedFrameChanged += this.OnChangeCurrentFrame;

				_photoBookViewer.FrameMouseDown -= this._photoBookViewer_FrameMouseDown;
				_photoBookViewer.FrameMouseDown += this._photoBookViewer_FrameMouseDown;

				_photoBookViewer.AfterPhotoBookViewerMouseDown -= _photoBookViewer_AfterPhotoBookViewerMouseDown;
				_photoBookViewer.AfterPhotoBookViewerMouseDown += _photoBookViewer_AfterPhotoBookViewerMouseDown;

				_photoBookViewer.AfterPhotoBookViewerMouseUp -= _photoBookViewer_AfterPhotoBookViewerMouseUp;
				_photoBookViewer.AfterPhotoBookViewerMouseUp += _photoBookViewer_AfterPhotoBookViewerMouseUp;
				_photoBookViewer.OnInputAgain -= this._photoBookViewer_OnInputAgain;
				_photoBookViewer.OnInputAgain += this._photoBookViewer_OnInputAgain;

				// The viewer stays inactive from load until Activate clears this flag.
				_photoBookViewer.NotControlActive = true;


				// 表示するフォトブックの上下余白率を設定する
				_photoBookViewer.TopMargin		= 0.098;
				_photoBookViewer.BottomMargin	= 0.073;

				//表示ページ選択コントロールパネル
				_pageViewControlPanel.SelectPageView (PageViewItem.Edit);
				// Selecting a page-view item other than PhotoBook does nothing in the handler;
				// only PhotoBook leaves the edit screen.
				_pageViewControlPanel.OnPageViewChanged += this.pageViewControlPanel_OnPageViewChanged;

				//フォトブック編集操作用のコントロールパネル
				_photoBookControlPanel.OnShowDateClick += this.photoBookControlPanel_OnShowDateClick;

				// コントロールパネルの表示を初期化する
				InitializePhotobookControlPanelVisible ();

				// Builds the initial display through the same path a page change uses: compose,
				// assign to the viewer, select a frame, redraw the numbers and update the buttons.
				OnChangedCurrentPage (PageSeeker.Instance.CurrenrtPage);
			} finally {
				LogWriter.Instance.WriteLog (LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		#region 編集画面ページ送りボタン

		/// <summary>
		/// 前ページへ移動するボタンのクリックイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベントデータ</param>
		protected virtual void btnBackPage_Click(object sender, System.EventArgs e)
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try{
				// The handler does not move PageSeeker itself. It rebuilds the display for
				// whatever page PageSeeker holds when the click is handled.
				OnChangedCurrentPage (PageSeeker.Instance.CurrenrtPage);
			}
			finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// 次ページへ移動するボタンのクリックイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベントデータ</param>
		protected virtual void btnNextPage_Click(object sender, System.EventArgs e)
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try{
				// As with the back button, this redraws the page PageSeeker currently reports,
				// then re-enables or disables the seek buttons for it.
				OnChangedCurrentPage (PageSeeker.Instance.CurrenrtPage);
			}
			finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// 開いているページの左ページを描画する処理
		/// </summary>
		/// <param name="sender">呼び出し元オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		/// <remarks>
		/// 左ページのノンブルを表示する
		/// </remarks>
		private void txt_LeftPage_Paint(object sender, PaintEventArgs e)
		{
			// 描画が許可されていない場合は抜ける
			if (!this.IsDrawLeftPageNum) return;

			// 描画矩形
			Rectangle drawRect = new Rectangle(50 + _offsetPageLeftNumber, 0, 18, 16);
			// ノンブル描画処理
			DrawPageNum (e.Graphics, this.GetLeftPageNum (), drawRect);
		}

		/// <summary>
		/// 開いているページの右ページを描画する処理
		/// </summary>
		/// <param name="sender">呼び出し元オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		/// <remarks>
		/// 右ページのノンブルを表示する
		/// </remarks>
		private void txt_RightPage_Paint(object sender, PaintEventArgs e)
		{
			// 描画が許可されていない場合は抜ける
			if (!this.IsDrawRightPageNum) return;

			// 描画矩形
			Rectangle drawRect = new Rectangle(28 + _offsetPageRightNumber, 0, 18, 16);
			// ノンブル描画処理
			DrawPageNum (e.Graphics, this.GetRightPageNum (), drawRect);
		}
		#endregion

		#region フォトブック編集操作用のコントロールパネル

		#region コントロールパネルの表示ページ選択
		/// <summary>
		/// 表示ページ選択操作が行われた時に呼び出されます
		/// </summary>
		/// <param name="sender">呼び出し元オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		protected virtual void pageViewControlPanel_OnPageViewChanged(object sender, EventArgs e)
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try{
				// Only the PhotoBook item triggers the cleanup, preview and screen change below;
				// any other selection falls through to the end.
				PageViewItem pageViewItem = _pageViewControlPanel.GetSelectedPageView ();
				if (pageViewItem == PageViewItem.PhotoBook) {
					//フォトブック画面へ遷移
					ServiceApp.Common.Data.CommonData.GetInstance ().ImageDataList.ClearReserveState ();
					// This is the same three-step cleanup used in PostProcessPopup0900 and
					// GotoNext: clear reserved images, clear the undo stack, then delete unused
					// originals.
					ServiceApp.Common.Controller.UndoController.ClearUndoStack (YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook, false);
					ServiceApp.Common.Controller.PhotoBookController.DeleteUnuseOriginalImage ();
					//現ページのプレビューを作る
					CreatePreviewImageAndWait ();

					//*****US環境で本体日時をハイフン区切りにし下記処理が非同期で走ることで最終保存日時が本体時刻より未来になる現象回避******
					LogWriter.Instance.WriteLog(LogLevel.Debug, "MethodInvoker.ctor Start.");
					// The screen change is wrapped in a delegate so it can be queued rather than
					// run inside this handler.
					MethodInvoker del = delegate {
							GotoScreen("0601");
					};
					LogWriter.Instance.WriteLog(LogLevel.Debug, "MethodInvoker.ctor Completed.");

					LogWriter.Instance.WriteLog(LogLevel.Debug, "this.BeginInvoke Start.");
					// BeginInvoke posts the delegate to the UI message loop. GotoScreen("0601")
					// therefore runs only after this handler, including DoBackup, has returned.
					this.BeginInvoke(del);
					LogWriter.Instance.WriteLog(LogLevel.Debug, "this.BeginInvoke Competed.");

					// 編集画面の フォトブック⇔ページ編集表示 切替時にも、バックアップ動作開始
					DoBackup ();
				}
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		#region フォトブック編集操作用のコントロールパネルの拡大縮小
		/// <summary>
		/// 表示拡大ボタンが押された時の処理
		/// </summary>
		/// <param name="sender">呼び出し元オブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		protected virtual void pageViewControlPanel_OnZoominClick(object sender, EventArgs e)
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try {
				// The using block disposes the popup once the dialog closes, after its page has
				// been read.
				using (Popup popup = new Popup ("0900")) {
					// The popup is created for screen 0900, and its current screen is cast to
					// Popup0900 to pass the page in and read the chosen page back.
					Popup0900 popup0900 = popup.CurrentScreen as Popup0900;
					popup0900.CurrentPage = YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage;
					// The instance id is captured before the dialog opens, so a backup runs only
					// when the user ends on a different page instance.
					ulong targetPageInstanceID = popup0900.CurrentPage.PageInstanceId;

					popup.ShowDialog (this.ParentForm);//ポップアップ画面表示

					// This is called whether or not the page changed; PostProcessPopup0900
					// compares against PageSeeker itself and returns early when nothing changed.
					PostProcessPopup0900 (popup0900.CurrentPage);

					// This check uses the instance id, while PostProcessPopup0900 compares page
					// references. Both treat a newly chosen page as a change.
					if(popup0900.CurrentPage.PageInstanceId != targetPageInstanceID)
					{
						DoBackup();
					}
				}
			} finally {
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// バックアップ
		/// </summary>
		protected virtual void DoBackup()
		{

		}

		/// <summary>
		/// 表示ページ選択を終えた後に行われる、表示ページの変更とそれに関連して行う操作を処理します。
		/// </summary>
		/// <param name="changedPage">表示ページ選択でページが変更されていた場合は変更後のページ情報。</param>
		private void PostProcessPopup0900(ServiceApp.Common.Data.Page changedPage)
		{
			// Runs after the page-selection popup closes. It switches PageSeeker to the chosen
			// page and picks the screen by page type.
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try{
				// ページが変更されていた場合は、現在画像原本格納テーブルをクリア＆メモリ解放したうえで、Page情報を更新する
				if(changedPage != YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage)
				{
					// The cleanup runs while PageSeeker still holds the old page. The new page is
					// set last, so the switch below and any screen it opens see the chosen page.
					ServiceApp.Common.Data.CommonData.GetInstance().ImageDataList.ClearReserveState();
					ServiceApp.Common.Controller.UndoController.ClearUndoStack(YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook, false);
					ServiceApp.Common.Controller.PhotoBookController.DeleteUnuseOriginalImage();
					YearAlbum.Controller.PageSeeker.Instance.SetCurrentPage(changedPage);
				}else{
					// 表示ページに変更が無い場合は、ここで抜ける
					return;
				}

				// 新しいページへ遷移する
				switch(changedPage.Type){
					// Maps page types to screens: FrontCover goes to 0701, BackCover to 0704,
					// InnerPage_ImageFrame to 0801 and InnerPage_TextFrame to 0705.
					case ServiceApp.Common.Data.PageType.FrontCover:
						//ユーザーテスト対応:毎回画面遷移している動作を変更
						if(this.ScreenID != "0701")
						{
							// 画面が変わる場合のみ、画面遷移を呼び出す
							this.GotoScreenIfNotSameSelf("0701");
						}
						break;
					case ServiceApp.Common.Data.PageType.BackCover:
						if(this.ScreenID != "0704")
						{
							// 画面が変わる場合のみ、画面遷移を呼び出す
							this.GotoScreenIfNotSameSelf("0704");
						}
						break;
					// Unlike the other cases, staying on 0801 is not a no-op: the page is redrawn
					// in place, because the image-frame screen shows the new page without a screen
					// change.
					case ServiceApp.Common.Data.PageType.InnerPage_ImageFrame:
						if (this.ScreenID != "0801")
						{
							this.GotoScreen("0801");
						}
						else
						{
							// Redraws with the page just stored in PageSeeker by SetCurrentPage
							// above.
							this.OnChangedCurrentPage(YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage);
						}
						break;
					case ServiceApp.Common.Data.PageType.InnerPage_TextFrame:
						if(this.ScreenID != "0705")
						{
							// 画面が変わる場合のみ、画面遷移を呼び出す
							this.GotoScreenIfNotSameSelf("0705");
						}
						break;
					// By the time this throws, PageSeeker already points at changedPage and the
					// undo stack has been cleared.
					default:
						//不正のページタイプが選択された場合のチェック
						throw new ServiceAppException(Errorlevel.ResultStop, ErrorCode.INVALID_PAGE_TYPE, string.Format("Invalid page type={0}", changedPage.Type.ToString()));
				}
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// 現在の画面と指定した画面が同じ場合は画面を切り替えないように調整して、
		/// 現在の画面と指定した画面が異なる場合は指定した画面に切り替わるようにします。
		/// </summary>
		/// <param name="screenID">指定する画面ＩＤ</param>
		private void GotoScreenIfNotSameSelf(string screenID)
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try{
				// Skips GotoScreen when the target is the current screen, so an unchanged screen
				// is not reloaded.
				if(this.ScreenID != screenID)
				{
					this.GotoScreen(screenID);
				}
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion
		#region フォトブック編集操作用のコントロールパネルのコメントの追加
		/// <summary>
		/// コメント追加ボタンのクリックイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベントデータ</param>
		protected virtual void photoBookControlPanel_OnAddCommentClick(object sender, EventArgs e)
		{
			// The base version only logs; a subclass gives the comment button its behaviour by
			// overriding this handler.
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

            try
            {
			}
			finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		#region フォトブック編集操作用のコントロールパネルのスタンプの追加
		/// <summary>
		/// スタンプ追加ボタンのクリックイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベントデータ</param>
		protected virtual void photoBookControlPanel_OnAddStampClick(object sender, EventArgs e)
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try{
				// Moves to screen 0808 directly, with no undo record or backup taken here.
				this.GotoScreen ("0808");
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		#region フォトブック編集操作用のコントロールパネルの自動補正
		/// <summary>
		/// 自動補正ボタンのクリックイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベントデータ</param>
		protected virtual void photoBookControlPanel_OnAutoAdjustColorClick(object sender, EventArgs e)
		{
			// The base version only writes the trace log entries.
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

            try
            {
			}
			finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		#region フォトブック編集操作用のコントロールパネルの背景色変更
		/// <summary>
		/// 背景色変更ボタンが押されたとき、すなわち「背景色変更」画面を呼び出す際の処理です。
		/// </summary>
		/// <param name="sender">呼び出し元オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		/// <remarks>
		/// 選択した背景をフォトブック全体に反映します。
		/// </remarks>
		protected virtual void photoBookControlPanel_OnChangeBgcolorClick(object sender, EventArgs e)
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try{
				// The design change applies to the whole photobook, not only the current page,
				// which is why the book is fetched alongside the page.
				PhotoBook photoBook = YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook;
				Page page = YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage;    //現在のページを取得
				// 背景設定の元になるデザインを取得
				Design oldDesign = photoBook.MiddleDesign;    //中ページの古いデザインを設定

				//表紙の場合は背景から表紙を選択
				if (page.Type == PageType.FrontCover)
				{
					// A front cover starts from the book's Design, and every other page type
					// starts from MiddleDesign; the popup shows this as the current selection.
					oldDesign = photoBook.Design;
				}
				//背景色変更ポップアップを呼び出し
				Design newDesign = this.ShowPopup0806(oldDesign, page);
				// Returning here before any undo push means a cancelled or unchanged selection
				// leaves no undo record from this method.
				if (newDesign == null)
				{ 
					return; 
				}

				//内頁の場合、この処理でUndoスタックを積む
				if(this is EditInnerPageScreenBase)
				{
					// Only inner-page screens push an undo record here, with clearUndoStack set to
					// true. Cover screens change the design without one.
					PushUndoStackInPageScreen(true);
				}

				//選択したデザインを全体に設定
				ControllerContainer.Instance().PhotoBookController.ChangeDesign(photoBook, newDesign, page.Type);

				//リサイズにより背景保持が怪しくなるので再読み込み
				ControllerContainer.Instance().PhotoBookController.ReadBackGroundPreviewImage(photoBook);

				//表示を更新
				ControllerContainer.Instance().PhotoBookController.NewLayout(photoBook, page);

				// After NewLayout rebuilds the page, the viewer is pointed at it again, the
				// selection is cleared and the page is repainted.
				_photoBookViewer.CurrentPage = page;               //表示ページを戻す
				_photoBookViewer.CurrentSelectedFrame = null;      //未選択に戻す
				_photoBookViewer.RefreshPage();                    //ページの再読み込み

			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		#region フォトブック編集操作用のコントロールパネルのレイアウト変更
		/// <summary>
		/// レイアウト変更ボタンのクリックイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベントデータ</param>
		/// <remarks>
		/// レイアウト選択画面を表示し、選択されたレイアウトを現在のページに適用します。
		/// </remarks>
		protected virtual void photoBookControlPanel_OnChangeLayoutClick(object sender, EventArgs e)
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try {
				// The subclass's delegate and the current page are handed to the facade, which
				// shows the layout popup and applies the choice.
				_changeLayoutControlFacade.ChangeLayout (this.CreateChangeLayoutCommand,
					PageSeeker.Instance.CurrenrtPage);
			} finally {
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		#region ChangeLayoutControlFacade

		/// <summary>
		/// レイアウト変更で利用するコントロール類を処理するクラスです。
		/// </summary>
		public class ChangeLayoutControlFacade : CommandInvoker
		{
			private EditPageScreenBase _pageBase = null;
			/// <summary>
			/// Keeps the owning screen so the facade can reach its viewer, ScreenID and ParentForm;
			/// the argument 1 goes to CommandInvoker's constructor.
			/// </summary>
			internal ChangeLayoutControlFacade (EditPageScreenBase pageBase) : base(1)
			{
				this._pageBase = pageBase;
			}

			/// <summary>
			/// フォトブックのレイアウトを変更します。
			/// </summary>
			/// <param name="createCommand">レイアウトのコマンド</param>
			/// <param name="currentPage">現在のページ</param>
			internal void ChangeLayout(CreateChangeLayoutCommand createCommand, Page currentPage)
			{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

				try{
					// Returns null when the popup is not closed with OK.
					string selectedLayoutFilePath = this.ShowPopup0805 (currentPage);
					// The path comparison ignores case, so a selection that differs from the
					// current layout file only in letter case counts as no change.
					if(string.IsNullOrEmpty (selectedLayoutFilePath) ||
						string.Equals (selectedLayoutFilePath, currentPage.FilePath, StringComparison.OrdinalIgnoreCase))
					{
						return;
					}

					// The action is counted once a different layout is chosen and before it is
					// applied, so a later failure still appears in the log.
					MarketLogExtension log = CommonData.GetInstance().MarketLog;
					log.IncrementActionList ("805", "LayoutChange", "");

					//レイアウト書き換え先を事前に取得しておく
					Page distPage = ControllerContainer.Instance().TemplateController.FindLayoutPage (
						YearAlbum.Model.ServiceData.GetInstance().CommonData.TemplateList.SelectedTemplate.PageList,
						selectedLayoutFilePath);
					// The target page is searched in the selected template's page list. If it is
					// missing, the error is logged and the page stays unchanged.
					if(distPage == null)
					{
						LogWriter.Instance.WriteLog (LogLevel.Error, String.Format("layout page not found. file=({0})", selectedLayoutFilePath));
						return;
					}

					// The command and the recomposition run under the wait screen. The viewer is
					// updated only after that call returns.
					this.ChangeLayoutInnerAndWait (createCommand, currentPage, distPage);

					_pageBase._photoBookViewer.CurrentPage = PageSeeker.Instance.CurrenrtPage;
					// Image pages get their lowest-id image frame selected, and other page types
					// get no selection.
					_pageBase._photoBookViewer.CurrentSelectedFrame = this.GetSelectedFrame (PageSeeker.Instance.CurrenrtPage);
					_pageBase._photoBookViewer.RefreshPage ();
				}finally{
					LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
				}
			}

			/// <summary>
			/// レイアウトを変更する処理を待機画面を表示しながら実行します。
			/// </summary>
			/// <param name="createCommand">コマンド生成デリゲート</param>
			/// <param name="currentPage">現在のページ</param>
			/// <param name="templatePage">レイアウト生成元テンプレート</param>
			private void ChangeLayoutInnerAndWait(CreateChangeLayoutCommand createCommand, Page currentPage, Page templatePage)
			{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

				try {
					//待機中アクション
					Action action = delegate() {
						// The command runs first, then the page PageSeeker now holds is composed,
						// so the viewer shows the new layout.
						ChangeLayoutInner(createCommand, currentPage, templatePage);
						//ページコンポーズ
						ControllerContainer.Instance().PhotoBookController.NewLayout(
							CommonData.GetInstance().PhotoBook,
							PageSeeker.Instance.CurrenrtPage);

					};

					// Execute is given the parent form as its owner while the action runs.
					WaitCircle wc = new WaitCircle (action);
					wc.Execute (this._pageBase.ParentForm);
				} finally {
					LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
				}
			}

			/// <summary>
			/// レイアウトを変更する処理を実行します。
			/// </summary>
			/// <param name="createCommand">コマンド生成デリゲート</param>
			/// <param name="srcPage">現在のページ</param>
			/// <param name="distPage">変更後のページ</param>
			private void ChangeLayoutInner(CreateChangeLayoutCommand createCommand, Page srcPage, Page distPage)
			{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

				try{
					// The subclass's delegate decides which command type is built for the source
					// and template pages.
					ICommand command = createCommand(srcPage, distPage);
					// Only the inner-page layout command records the selected frame and screen id,
					// and it does so before it is invoked, so its undo data reflects the state
					// before the change.
					if(command is ChangeLayout4InnerPageCommand)
					{
						(command as BaseEditCommand).SetProperty4Undo(this._pageBase._photoBookViewer.CurrentSelectedFrame, this._pageBase.ScreenID);
					}
					// A false result becomes a ServiceAppException with CHANGE_LAYOUT_ERROR, which
					// leaves ChangeLayout before the viewer is updated.
					if (!base.InvokeSingleCommand (command))
					{
						//レイアウトの変更に失敗しました。
						throw new ServiceAppException (Errorlevel.ResultStop, ErrorCode.CHANGE_LAYOUT_ERROR, "Failed ChangeLayoutCommand.");
					}
				}finally{
					LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
				}
			}

			/// <summary>
			/// 画像のページの場合は、フレームIDの最も小さい画像フレームを返します。
			/// それ以外のページの場合は、null を返します。
			/// </summary>
			/// <param name="changedPage">Frameが入っているPageオブジェクト</param>
			/// <returns>画像のページの場合は先頭のフレーム。それ以外は null</returns>
			private Frame GetSelectedFrame(Page changedPage)
			{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

				try{
					// The type is read from changedPage, but the frames come from PageSeeker's
					// page. ChangeLayout passes PageSeeker's page, so both are the same page
					// there.
					if(changedPage.Type == PageType.InnerPage_ImageFrame)
					{
						//画像フレームを取得して、idの昇順でソート、先頭フレームを返す
						return PhotoBookController.GetImageFrameListInPage(PageSeeker.Instance.CurrenrtPage).OrderBy(f => f.Id).FirstOrDefault();
					}
					else
					{
						// Cover and text pages return null, which clears the viewer's selection in
						// ChangeLayout.
						return null;
					}
				}finally{
					LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
				}
			}

			/// <summary>
			/// レイアウトを選択する画面を呼び出す処理を行います。
			/// </summary>
			/// <param name="currentPage">呼び出し元ページ</param>
			/// <returns>選択されたレイアウトのファイルパス。キャンセルされた場合は null</returns>
			private string ShowPopup0805(Page currentPage)
			{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

				try {
					// The popup is disposed when the using block ends, after its selected path has
					// been read.
					using (Popup popup = new Popup ("0805")) {
						Popup0805 popup0805 = popup.CurrentScreen as Popup0805;
						popup0805.CurrentPage = currentPage;

						//レイアウト選択ポップアップ画面表示
						if (popup.ShowDialog (this._pageBase.ParentForm) != DialogResult.OK) {
							// A non-OK result returns null, so ChangeLayout stops without logging
							// the action.
							return null;
						}

						LogWriter.Instance.WriteLog(LogLevel.Debug, string.Format("[SelectLayout]{0}", popup0805.SelectedLayoutFilePath));

						// レイアウトの変更がなかった場合でも、ポップアップ内で操作があった場合は空のアンドゥスタックを積む
						if(string.Equals(popup0805.SelectedLayoutFilePath, currentPage.FilePath, StringComparison.OrdinalIgnoreCase) && popup0805.IsChangedLayout)
						{
							// When the same layout is kept but the popup reports that something
							// changed, an empty undo record is pushed. ChangeLayout then sees the
							// same path and returns, so this empty record is the only one.
							UndoController.PushEmptyUndoStack(CommonData.GetInstance().PhotoBook);
						}

						// The path is returned even when it equals the current layout;
						// ChangeLayout filters that case.
						return popup0805.SelectedLayoutFilePath;
					}
				}finally{
					LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
				}
			}
		}
		#endregion
		#endregion

		#region フォトブック編集操作用のコントロールパネルの日付表示
		/// <summary>
		/// 編集画面で日付表示ボタンをクリックしたときの処理です。
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベントデータ</param>
		protected virtual void photoBookControlPanel_OnShowDateClick (object sender, EventArgs e)
		{
			// The Load handler subscribes this to the panel's date button, but the base version
			// only logs.
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);
			
			try{
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		#region フォトブック編集操作用のコントロールパネルのアンドゥ操作
		/// <summary>
		/// アンドゥ操作ボタンのクリックイベントを処理します。
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベントデータ</param>
		protected virtual void photoBookControlPanel_OnUndoClick(object sender, EventArgs e)
		{
			// The base undo handler only logs; undo behaviour comes from overrides.
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try {

			} finally {
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion
		#endregion

		#endregion

		#region PhotoBookViewerのマウスイベント

		/// <summary>
		/// キータッチ時の動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _photoBookViewer_AfterPhotoBookViewerMouseUp(object sender, MouseEventArgs e)
		{
			((MainFormBase)this.ParentForm).StartTimeOutTimer();
		}

		/// <summary>
		/// タッチパネル操作時の動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void _photoBookViewer_AfterPhotoBookViewerMouseDown(object sender, MouseEventArgs e)
		{
			((MainFormBase)this.ParentForm).StopTimeOutTimer();
		}

		/// <summary>
		/// フレームがマウスダウンされた時
		/// </summary>
		/// <param name="obj"></param>
		protected virtual void _photoBookViewer_FrameMouseDown (FrameWithDispalyRect obj) {}

		/// <summary>
		/// 開いているページのフレームが選択済みのときにマウスダウンされた時の処理です。
		/// </summary>
		/// <param name="frame">マウスダウンされたフレーム</param>
		protected virtual void _photoBookViewer_OnInputAgain(Frame frame)
		{
		}

		/// <summary>
		/// PhotoBookVeiewerの選択フレームが変更されたときの処理です。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks>
		/// コントロール毎にカレントフレームの内容を取得し、UIに反映する
		/// </remarks>
		protected virtual void OnChangeCurrentFrame (object sender, EventArgs e)
		{
		}
		#endregion

		#region IScreen メンバ

		/// <summary>
		/// 表示する直前の処理を行います。
		/// </summary>
		public override void Activate()
		{
			// Clears the inactive flag that the Load handler set on the viewer, after the base
			// activation has run.
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try{
				base.Activate();
				_photoBookViewer.NotControlActive = false;
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}


		/// <summary>
		/// 戻るボタン押下時の動作
		/// </summary>
		public override void GotoBack()
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try
			{
				// Backup runs first. The preview is then written and the page images released
				// before base.GotoBack leaves the screen.
				DoBackup();
				// 編集画面の前画面は常にフォトブック画面なので、これを実行する
				CreatePreviewImageAndWait();
				//戻り
				base.GotoBack();
			}
			finally
			{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}

		}


		/// <summary>
		/// 次へボタン押下時の動作
		/// </summary>
		public override void GotoNext()
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try
			{
				// 遷移先へ進んでもよいかチェックする
				bool ret = this.CheckGoto0901(ControllerContainer.Instance().PhotoBookController, ControllerContainer.Instance().StampController, CommonData.GetInstance().PhotoBook);
				// A failed check stops here, before any cleanup, so the undo stack and reserved
				// images survive.
				if(ret == false)
				{
					// チェックに失敗した場合は終了
					return;
				}

				//内紙の場合（幽霊紙対策）
				if(this is EditInnerPageScreenBase)
				{
					// Inner-page screens clear reserved images and the undo stack and delete
					// unused originals before moving on; cover screens skip this.
					ServiceApp.Common.Data.CommonData.GetInstance().ImageDataList.ClearReserveState();
					ServiceApp.Common.Controller.UndoController.ClearUndoStack(YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook, false);
					ServiceApp.Common.Controller.PhotoBookController.DeleteUnuseOriginalImage();
				}

				base.GotoNext();
			}
			finally
			{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}


		#endregion


		/// <summary>
		/// 使用しているイメージの開放を行います。
		/// </summary>
		/// <param name="disposing">フィールドに保持するオブジェクトを開放する必要があれば true。</param>
		protected override void Dispose(bool disposing)
		{
			// The designer container disposes the controls registered with it.
			if(disposing && (components != null))
			{
				components.Dispose();
			}

			// The brush, font and background image belong to this screen. Each is nulled after
			// disposal, so a second Dispose call skips it.
			if(disposing)
			{
				if(_pageNumFontBrush != null)
				{
					_pageNumFontBrush.Dispose();
					_pageNumFontBrush = null;
				}

				if(_pageNumFont != null)
				{
					_pageNumFont.Dispose ();
					_pageNumFont = null;
				}

				if(_bgPhotoBook != null)
				{
					_bgPhotoBook.Dispose();
					_bgPhotoBook = null;
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region 継承先で共通利用するメソッド
		#region ポップアップ系
		#region 背景色を変更する　背景色変更画面ポップアップ書き換え
		/// <summary>
		/// 背景変更用のポップアップを呼び出します。
		/// </summary>
		/// <param name="selectedDesign">現在のデザイン</param>
		/// <param name="currentPage">現在のページ</param>
		/// <returns>
		/// 新しく選択されたデザイン。キャンセルされた場合や変更が無い場合は、null。
		/// </returns>
		protected internal Design ShowPopup0806(Design selectedDesign, Page currentPage)
		{
			// Returns the newly chosen design, or null on cancel, on a null selection, or when the
			// chosen name equals selectedDesign's name.
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try {
				Design newDesign = null;
				// The popup is disposed at the end of the using block, so the selected design is
				// read inside it.
				using (Popup popup = new Popup("0806")) {
					Popup0806 popup0806 = popup.CurrentScreen as Popup0806;
					popup0806.SelectedDesign = selectedDesign;
					// The page type is written into the shared ScreenData before the dialog opens
					// and is not reset afterwards.
					CommonData.GetInstance().ScreenData.CurrentPageTypeForChgDesign = currentPage.Type;
					// On a non-OK close, a change made inside the popup is still recorded as an
					// empty undo entry, and null is returned so the caller changes nothing.
					if (popup.ShowDialog (this.ParentForm) != System.Windows.Forms.DialogResult.OK) {
						//画面更新は親に任せる
						if (popup0806.IsChangedDesign) {
							//背景色が変更された場合は、アンドゥスタックを積む元が空の為、UI操作完了に関わるフラグを切り替られていないため、ここで空のアンドゥスタックを積む
							UndoController.PushEmptyUndoStack(CommonData.GetInstance().PhotoBook);
						}

						//何も選択しない場合は、nullを返却して終わる
						return null;
					}
					// The design is read before the popup is disposed.
					newDesign = popup0806.SelectedDesign;
				}

				// An OK close with no design is logged as an error and treated like a cancel.
				if (newDesign == null) {
					LogWriter.Instance.WriteLog(LogLevel.Error, "Selected Design is null.");
					return null;
				}

				// string.Equals compares ordinally and case-sensitively, so names such as Blue and
				// blue count as different designs and the new one is returned.
				if (string.Equals(newDesign.Name, selectedDesign.Name)) {
					//同じデザインを選択した場合は、nullを返却して終わる
					return null;
				}

				// Only a design with a different name reaches the caller, which then applies it to
				// the whole book.
				return newDesign;
			} finally {	LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD); }
		}
		#endregion
		#endregion

		/// <summary>
		/// 現ページのプレビューを作る（待機画面付き）
		/// </summary>
		private void CreatePreviewImageAndWait()
		{
			LogWriter.Instance.WriteLog (LogLevel.Trace, LogMessage.START_METHOD);
			try {
				// The diff preview for the current page is written inside the wait action. A false
				// result is raised as OUTPUT_PREVIEW_ERROR from within the action.
				Action action = delegate() {
					bool ret = ControllerContainer.Instance ().PhotoBookController.OutputPreviewImageDiff (CommonData.GetInstance ().PhotoBook, PageSeeker.Instance.CurrenrtPage);
					if (ret == false) {
						throw new ServiceAppException (Errorlevel.ResultStop, ErrorCode.OUTPUT_PREVIEW_ERROR, "Failed OutputPreviewImageDiff.");
					}
				};
				// The wait screen is owned by the parent form while the preview is written.
				WaitCircle wc = new WaitCircle (action);
				wc.Execute (this.ParentForm);
				//現ページのプレビューを作る（ここまで）
				// The screen is left next; Mono may repaint the viewer before the queued screen change,
				// so painting stops before the page images are released.
				_photoBookViewer.StopOnPaint = true;
				// Both callers leave the screen right after this: the page-view handler queues
				// GotoScreen, and GotoBack calls base.GotoBack. The viewer is not used again with
				// these images.
				ControllerContainer.Instance().PhotoBookController.DeletePageImages (PageSeeker.Instance.CurrenrtPage);
			} finally {
				LogWriter.Instance.WriteLog (LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// 左ページのノンブルを取得します。
		/// </summary>
		/// <returns>左ページのノンブル</returns>
		private string GetLeftPageNum()
		{
			// Each spread shows two pages, so the left number is (PageIndex - 1) * 2. PageIndex 3
			// gives "4", and PageIndex 1 gives "0".
			return ((PageSeeker.Instance.PageIndex - 1) * 2).ToString();
		}

		/// <summary>
		/// 右ページのノンブルを取得します。
		/// </summary>
		/// <returns>右ページのノンブル</returns>
		private string GetRightPageNum()
		{
			// The right page is the left number plus one: PageIndex 3 gives "5", and PageIndex 1
			// gives "1".
			return ((PageSeeker.Instance.PageIndex - 1) * 2 + 1).ToString();
		}

		/// <summary>
		/// ページ番号を描画する処理
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="drawStr">描画する文字列</param>
		/// <param name="drawRect">描画矩形</param>
		private void DrawPageNum (Graphics g, String drawStr, Rectangle drawRect)
		{
			// The text is drawn inside the 18 by 16 rectangle chosen by the Paint handlers: x = 50
			// plus the left offset, or 28 plus the right offset, in the number box's own
			// coordinates.
			g.DrawString(drawStr, _pageNumFont, _pageNumFontBrush, drawRect);
		}

		#region 費用表示とスタックの更新

		/// <summary>
		/// 費用表示を更新します。
		/// </summary>
		protected internal void UpdateFee()
		{
			// Reaches the footer through the parent form, which must be a MainFormBase whose
			// current footer is a FooterScreenBase.
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);
			
			try{
				((this.ParentForm as MainFormBase).CurFooterScreen as FooterScreenBase).UpdateFeeIndicator();
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion
		#endregion

		#region OnChangedCurrentPage派生メソッド定義
		/// <summary>
		/// ページが変更されたときの処理です。
		/// </summary>
		/// <param name="currentPage">変更されたページ</param>
		/// <remarks>
		/// 当処理実行ごとにページ表示を更新します。
		/// </remarks>
		protected internal virtual void OnChangedCurrentPage(Page currentPage)
		{
			// Callers pass PageSeeker's current page. The display is rebuilt from PageSeeker
			// first, and only then is RequiredCompose called on the given page.
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try{
				//表示更新
				this.UpdatePageScreen();
				
				currentPage.RequiredCompose();
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// ページ表示を更新する処理
		/// </summary>
		private void UpdatePageScreen()
		{
			// Rebuilds the whole visible state for PageSeeker's page: the composition, the
			// viewer's page, the selected frame, the number boxes and the seek buttons.
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try{
				//ページコンポーズ
				Action action = delegate(){
					// NewLayout composes the current page of the shared PhotoBook; the viewer
					// reads the result afterwards.
					ControllerContainer.Instance().PhotoBookController.NewLayout(
						CommonData.GetInstance().PhotoBook, PageSeeker.Instance.CurrenrtPage);
				};

				//ユーザが操作不能となる可能性のある長い処理なので待機中…画面を出す
				if (YearAlbum.Model.ServiceData.GetInstance().CommonData.ScreenData.ShowWaitCircleWhilePageLoading) {
					// TopMost keeps the wait form above the other windows while the page composes.
					WaitCircle wc = new WaitCircle (action) { WaitCircleFormTopMost = true };
					wc.Execute (this.ParentForm);
				} else {
					// Without the wait screen, composition runs directly on the UI thread, and the
					// UI does not respond until it finishes.
					action ();
				}

				//画面表示更新：PhotoBookViewerの参照するページを変更して変更を反映させる
				_photoBookViewer.CurrentPage = PageSeeker.Instance.CurrenrtPage;

				//frameを復帰できなかった場合は、最初のフレームにカレントを設定する
				if(this.RestoreCurrentFrame() == false)
				{
					// The base RestoreCurrentFrame always returns false, so unless a subclass
					// restores a frame, the viewer's initial frame is selected.
					_photoBookViewer.InitialSelectedFrame();
				}
				
				_photoBookViewer.RefreshPage();

				//左右ページのノンブルを再描画（専用のPaintイベントハンドラ内で描画する）
				txt_LeftPage.Invalidate ();
				// Invalidating both boxes raises their Paint handlers, which redraw the numbers
				// from PageSeeker's new PageIndex.
				txt_RightPage.Invalidate ();

				// Button state is set after the page switch, so it reflects the page now shown.
				this.UpdateSeekButtonsEnable ();
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// ページ移動ボタンの実行可能状態を設定する処理
		/// </summary>
		protected void UpdateSeekButtonsEnable()
		{
			// The back button is disabled on the first page and the next button on the last page.
			// A book whose only page is both first and last gets both disabled.
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);
			
			try{
				//***** 実行可能かどうかの設定 *****//
				//先頭ページの場合
				if(PageSeeker.Instance.IsFirstPage())
				{
					this.btnBackPage.Enabled = false;
				}
				else
				{
					this.btnBackPage.Enabled = true;
				}
				
				//最終ページの場合
				if(PageSeeker.Instance.IsLastPage())
				{
					this.btnNextPage.Enabled = false;
				}
				else
				{
					this.btnNextPage.Enabled = true;
				}
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// フォトブック編集操作用のコントロールパネルの表示を初期化する処理
		/// </summary>
		protected internal virtual void InitializePhotobookControlPanelVisible ()
		{
			// The base shows every panel button; subclasses can override this to hide some, and
			// Load calls it before the first page is shown.
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);
			
			try{
				//全てのボタンを表示する
				SetPhotobookControlPanelVisible(true);
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// フォトブック編集操作用のコントロールパネルのボタン類の表示を一括で設定する処理
		/// </summary>
		/// <param name="visible">表示する場合は true</param>
		protected internal void SetPhotobookControlPanelVisible(bool visible)
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try{
				// All ten panel flags, including the separators, get the same value; partial
				// visibility needs individual assignments afterwards.
				_photoBookControlPanel.Visible_AddCommentButton = visible;
				_photoBookControlPanel.Visible_AddStampButton = visible;
				_photoBookControlPanel.Visible_AutoAdjustColorButton = visible;
				_photoBookControlPanel.Visible_ChangeBgcolorButton = visible;
				_photoBookControlPanel.Visible_ChangeLayoutButton = visible;
				_photoBookControlPanel.Visible_ShowDateCheckButton = visible;
				_photoBookControlPanel.Visible_BottomSeparater = visible;
				_photoBookControlPanel.Visible_MiddleSeparater = visible;
				_photoBookControlPanel.Visible_UndoButton = visible;
				_photoBookControlPanel.Visible_Middle1Separater = visible;
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		#region OnChangedCurrentPage派生メソッド関連
		#region コントロールパネルの表示制御
		#endregion
		#endregion
		#region 背景の描画
		/// <summary>
		/// OnPaintBackground
		/// </summary>
		/// <param name="e">PaintEventArgs</param>
		protected override void OnPaintBackground (PaintEventArgs e)
		{
			// The base background is painted first, and the photobook background image is drawn
			// over it.
			base.OnPaintBackground (e);
			
			//表紙の場合と背景が無い場合は何もしない
			if((YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage.Type == PageType.FrontCover) ||
				(_bgPhotoBook == null))
			{
				return;
			}

			// The viewer fills _panelPBView, so the paper rectangle in viewer coordinates is
			// shifted by the panel's location to get screen coordinates.
			Rectangle imgRect = _photoBookViewer.ClipedPaperRect;

			// Offsets scale with the screen width relative to the designed 1024. At width 1280,
			// scale is 1.25, giving offsetX round(13.75) = 14 and offsetY round(48.75) = 49.
			double scale = this.ClientRectangle.Width/1024.0;

			// At the designed width of 1024, the offsets are 11 and 39 exactly; AwayFromZero
			// rounds halves such as 13.5 up to 14.
			int offsetX = (int)Math.Round(11 * scale, MidpointRounding.AwayFromZero);
			int offsetY = (int)Math.Round(39 * scale, MidpointRounding.AwayFromZero);

			// The image is enlarged around the paper. With offsets 11 and 39, a 600 by 400 paper
			// rectangle gives a 622 by 461 image, starting 11 pixels left of and above the paper.
			e.Graphics.DrawImage(_bgPhotoBook,
				_panelPBView.Location.X + imgRect.X - offsetX,
				_panelPBView.Location.Y + imgRect.Y - offsetX,
				imgRect.Width + offsetX*2,
				imgRect.Height + offsetX* 2 + offsetY);
		}
		#endregion
		#region テキストフレーム・コメントの編集操作
		/// <summary>
		/// SelectColorPaletteのカラーが変更された場合の動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void UpdateSelectedColor(object sender, EventArgs e)
		{
			// The sender must be a SelectItem, because its ItemColor is written straight into the
			// frame's edit data.
			try {
				Frame selectedFrame = _photoBookViewer.CurrentSelectedFrame;

				// Anything other than a text box with a Text, FreeWrite, Face or Caption text type
				// leaves the handler without any change.
				if (this.isTextEditTargetFrame (selectedFrame) == false)
				{
					return;
				}

				//色を変える前の状態をUndoスタックに積む
				if(this is EditInnerPageScreenBase)
				{
					// The undo record is pushed before the color is written, so undo restores the
					// previous color; only inner-page screens record it.
					PushUndoStackInPageScreen(true);
				}

				//色を更新する
				selectedFrame.TextData.EditData.Color = ((SelectItem)sender).ItemColor;

				//再描画する
				((Control)_photoBookViewer).Invalidate (true);
			} finally {	LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD); }
		}

		/// <summary>
		/// SelectFontCmbのFontNameが変更された場合の動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void UpdateSelectedFont(object sender, EventArgs e)
		{
			try {
				Frame selectedFrame = _photoBookViewer.CurrentSelectedFrame;	// 選択中フレーム

				if (this.isTextEditTargetFrame (selectedFrame) == false)
				{
					return;
				}

				//フォントを変える前の状態をUndoスタックに積む
				if(this is EditInnerPageScreenBase)
				{
					PushUndoStackInPageScreen(true);
				}

				// The sender must be a SelectItem; its FontFamilyName replaces the frame's font
				// name.
				selectedFrame.TextData.EditData.FontName = ((SelectItem)sender).FontFamilyName;

				// テキストデータの場合はフレームリサイズを行う
				using (Graphics g = Graphics.FromHwnd(this.Handle)) {

					// Only Text frames are resized to fit the new font, measured with a Graphics
					// object from this window. FreeWrite, Face and Caption frames keep their size.
					if(selectedFrame.TextData.Type == TextType.Text)
					{
						ControllerContainer.Instance().TextController.UpdateFrameSize(selectedFrame, g);
					}
				}
				// The page is repainted after the resize, so the new font is shown in the new
				// frame size.
				_photoBookViewer.RefreshPage();
			} finally {	LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD); }
		}

		#region フォントスタイル
		/// <summary>
		/// 太字で表示ボタンの選択状態が変更された場合の動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btnBold_CheckedChanged(object sender, EventArgs e)
		{
			LogWriter.Instance.WriteLog (LogLevel.Trace, LogMessage.START_METHOD);
			try {
				// The event's sender is the checked state itself, so the raiser must pass a boxed
				// bool; any other sender fails the cast.
				ChangeFontStyle ((bool)sender, FontStyle.Bold);
			} finally {
				LogWriter.Instance.WriteLog (LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// 斜体表示ボタンの選択状態が変更された場合の動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void btnItalic_CheckedChanged(object sender, EventArgs e)
		{
			LogWriter.Instance.WriteLog (LogLevel.Trace, LogMessage.START_METHOD);

			try {
				// Uses the same path as bold, with FontStyle.Italic as the flag to set or clear.
				ChangeFontStyle ((bool)sender, FontStyle.Italic);
			} finally {
				LogWriter.Instance.WriteLog (LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// フォントスタイルの変更
		/// </summary>
		/// <param name="isChecked">ボタンの状態がチェックされているかどうか</param>
		/// <param name="fontStyle">スタイルの種別（Bold や Italic）を表す変数</param>
		private void ChangeFontStyle (bool isChecked, FontStyle fontStyle)
		{
			LogWriter.Instance.WriteLog (LogLevel.Trace, LogMessage.START_METHOD);

			try {
				Frame selectedFrame = _photoBookViewer.CurrentSelectedFrame;	// 選択中フレーム

				if (this.isTextEditTargetFrame (selectedFrame) == false)
				{
					return;
				}

				//スタイルを変える前の状態をUndoスタックに積む
				if(this is EditInnerPageScreenBase)
				{
					PushUndoStackInPageScreen(true);
				}

				if (isChecked) {
					// Styles are flags, so checking ORs one in and unchecking masks it out. For
					// example, Bold|Italic with bold unchecked leaves Italic.
					selectedFrame.TextData.EditData.FontStyle |= fontStyle;
				} else {
					selectedFrame.TextData.EditData.FontStyle &= ~fontStyle;
				}

				// テキストデータの場合はフレームリサイズを行う
				using (Graphics g = Graphics.FromHwnd(this.Handle)) {

					if(selectedFrame.TextData.Type == TextType.Text)
					{
						ControllerContainer.Instance().TextController.UpdateFrameSize(selectedFrame, g);
					}
				}
				_photoBookViewer.RefreshPage();

			} catch(Exception ex) {
				// Any exception, including a ServiceAppException, is logged and rethrown wrapped
				// as UNEXPECTED_ERROR.
				LogWriter.Instance.WriteLog(LogLevel.Error, ex.ToString());
				throw new ServiceAppException(Errorlevel.ResultStop, ErrorCode.UNEXPECTED_ERROR, ex.Message, ex);
			} finally {
				LogWriter.Instance.WriteLog (LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		#region サイズ
		/// <summary>
		/// SelectFontSizeCmbのFontSizeが変更された場合の動作
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void ChangeFontSize(object sender, EventArgs e)
		{
			// This handler writes no size and pushes no undo record. It only resizes a Text frame
			// for its current text data and repaints.
			LogWriter.Instance.WriteLog (LogLevel.Trace, LogMessage.START_METHOD);
			try {
				Frame selectedFrame = _photoBookViewer.CurrentSelectedFrame;	// 選択中フレーム

				if (this.isTextEditTargetFrame (selectedFrame) == false)
				{
					return;
				}
				
				// テキストデータの場合はフレームリサイズを行う
				using (Graphics g = Graphics.FromHwnd(this.Handle)) {

					if(selectedFrame.TextData.Type == TextType.Text)
					{
						ControllerContainer.Instance().TextController.UpdateFrameSize(selectedFrame, g);
					}
				}
				// The flag is true only for the duration of this RefreshPage call and is cleared
				// right after it returns.
				_photoBookViewer.IsSettingCommentFontSize = true;
				_photoBookViewer.RefreshPage();
				_photoBookViewer.IsSettingCommentFontSize = false;

			} catch(Exception ex) {
				LogWriter.Instance.WriteLog(LogLevel.Error, ex.ToString());
				throw new ServiceAppException(Errorlevel.ResultStop, ErrorCode.UNEXPECTED_ERROR, ex.Message, ex);
			} finally {
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		/// <summary>
		/// フレームがテキスト編集の対象となるフレームかどうかを判定する処理
		/// </summary>
		/// <param name="frame">フレームオブジェクト</param>
		/// <returns>対象のフレームだった場合はTrue</returns>
		private bool isTextEditTargetFrame(Frame frame)
		{
			// A null frame, a non-textbox frame or a frame without text data is rejected before
			// its text type is read.
			if (frame == null || frame.Type != FrameType.Textbox || frame.TextData == null) {
				return false;
			}

			// Only four text types are editable; any other type is rejected.
			if (frame.TextData.Type != TextType.Text
					&& frame.TextData.Type != TextType.FreeWrite
					&& frame.TextData.Type != TextType.Face
					&& frame.TextData.Type != TextType.Caption) {
				return false;
			}
			return true;
		}
		#endregion

		#region アイテムデフォルトサイズのスタンプフレームサイズの計算
		/// <summary>
		/// デフォルトサイズを指定しているスタンプフレームのサイズを計算します。
		/// </summary>
		/// <remarks>
		/// デフォルトサイズを指定しているスタンプについて、フレームサイズに合わせてズーム率を計算し直します。
		/// </remarks>
		protected void UpdateDefaultStamp()
		{
			// The stamp zoom is the larger of the width and height ratios. For a 200 by 100 frame
			// and a 400 by 100 image, the ratios are 0.5 and 1.0, giving a zoom of 1.0.
			try {
				List<Frame> frameList = _photoBookViewer.CurrentPage.FrameList;
				foreach (Frame frame in frameList) {
					if (frame.IsDefaultStampFrame) {
						// スタンプフレームのサイズをもとに、スタンプのズーム率を計算する。
						Double widthRatio = (Double)frame.FrameRect.Size.Width / (Double)((UnmodifiableImageData)frame.StampData).ImageSize.Width;
						Double heightRatio = (Double)frame.FrameRect.Size.Height / (Double)((UnmodifiableImageData)frame.StampData).ImageSize.Height;

						// Taking the larger ratio scales the image until it covers the frame in
						// both directions.
						if (widthRatio < heightRatio) {
							frame.StampData.ZoomValue = heightRatio;
						} else {
							frame.StampData.ZoomValue = widthRatio;
						}
					}
				}
			} catch (ServiceAppException ex) {
				// Application exceptions pass through unchanged, while any other exception is
				// wrapped as UNEXPECTED_ERROR.
				LogWriter.Instance.WriteLog(LogLevel.Error, ex.ToString());
				throw;
			} catch (Exception ex) {
				LogWriter.Instance.WriteLog(LogLevel.Error, ex.ToString());
				throw new ServiceAppException(Errorlevel.ResultStop, ErrorCode.UNEXPECTED_ERROR, ex.Message, ex);
			} finally {
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		#region レイアウト変更・背景変更・アイテム追加削除のUndo実装
		#region 継承先でオーバーライドしたり内部で利用したりするメソッド

		/// <summary>
		/// フレーム情報を保存します。
		/// </summary>
		/// <param name="frame">フレーム情報（未選択の時は null）</param>
		protected virtual void StoreCurrentFrame (Frame frame)
		{
		}

		/// <summary>
		/// ページが再描画された時に直前の保持したフレーム情報を復元します。
		/// </summary>
		/// <returns>フレーム情報を復元した場合は true。</returns>
		protected virtual bool RestoreCurrentFrame ()
		{
			// The base keeps no frame, so UpdatePageScreen always falls back to the viewer's
			// initial frame unless a subclass overrides this.
			return false;
		}
		#endregion
		#region 各画面でのアンドゥ対象のフレームのID
		/// <summary>
		/// 対象のフレーム IDを生成します。
		/// </summary>
		/// <returns>対象フレームＩＤ、取れない場合は -1</returns>
		protected ulong CreateFrameInstanceId4Undo ()
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);
			
			try{
				// With no selection, unchecked((ulong)(-1)) produces ulong.MaxValue,
				// 18446744073709551615, as the no-frame marker.
				return (_photoBookViewer.CurrentSelectedFrame != null) ? (ulong)_photoBookViewer.CurrentSelectedFrame.FrameInstanceId : unchecked((ulong)(-1));
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion
		#endregion

		#region 専用のスタックを積む処理

		/// <summary>
		/// ボタン操作に関連した編集操作が実行される直前にアンドゥスタックを積む処理を実行します。
		/// </summary>
		/// <param name="clearUndoStack">アンドゥ以前のスタック情報をクリアする場合はtrue</param>
		public void PushUndoStackInPageScreen(bool clearUndoStack)
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try
			{
				// The undo record ties the whole photobook and current page to the selected frame
				// id (or the no-frame marker) and this screen's id.
				ulong frameInstanceId = this.CreateFrameInstanceId4Undo();

				//コマンド実行前の編集状態を保持
				UndoController.PushUndoStack(
					YearAlbum.Model.ServiceData.GetInstance().CommonData.PhotoBook,
					YearAlbum.Controller.PageSeeker.Instance.CurrenrtPage,
					frameInstanceId, this.ScreenID, clearUndoStack);
			}
			finally
			{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		#region コントロールパネル更新操作
		/// <summary>
		/// このページ画面のコントロールパネル更新を開始します。
		/// </summary>
		public void BeginControlUpdateInPageScreen()
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);

			try
			{
				// Forwards the start of an update bracket to the edit control panel;
				// EndControlUpdateInPageScreen is the matching call.
				_photoBookControlPanel.BeginControlUpdate();
			}
			finally
			{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}

		/// <summary>
		/// このページ画面のコントロールパネル更新を終了します。
		/// </summary>
		public void EndControlUpdateInPageScreen()
		{
			LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.START_METHOD);
			
			try{
				// Closes the update bracket opened by BeginControlUpdateInPageScreen on the same
				// panel.
				_photoBookControlPanel.EndControlUpdate();
			}finally{
				LogWriter.Instance.WriteLog(LogLevel.Trace, LogMessage.END_METHOD);
			}
		}
		#endregion

		#endregion
		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// 画面のコントロールの初期化処理を行います。
		/// </summary>
		/// <remarks>
		/// コード エディタでこのメソッドの内容を変更しないでください。代わりに Forms デザイナを使用し、
		/// ユーザー コントロールにプロパティを追加してコントロールを初期化してください。
		///</remarks>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txt_Next = new ServiceApp.Common.CustomUserControl.CustomPictureBox();
			this.txt_Prev = new ServiceApp.Common.CustomUserControl.CustomPictureBox();

			//フォトブック描画領域
			this._panelPBView	= new System.Windows.Forms.Panel();
			//前ページ
			this.btnBackPage	= new ServiceApp.Common.CustomUserControl.SoundButton();
			//次ページ
			this.btnNextPage	= new ServiceApp.Common.CustomUserControl.SoundButton();
			//ページ表示操作パネル
			this._pageViewControlPanel = new PageViewControlPanel ();
			//フォトブック編集操作用のコントロールパネル
			this._photoBookControlPanel = new PhotoBookControlPanel ();
			//左ページノンブル描画領域
			this.txt_LeftPage	= new ServiceApp.Common.CustomUserControl.CustomPictureBox();

			//右ページノンブル描画領域
			this.txt_RightPage	= new ServiceApp.Common.CustomUserControl.CustomPictureBox();
			((System.ComponentModel.ISupportInitialize)(this.txt_Prev)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_Next)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_LeftPage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_RightPage)).BeginInit();
			this._panelPBView.SuspendLayout ();
			this.SuspendLayout();

			// 
			// txt_Prev
			// 
			this.txt_Prev.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.txt_Prev.BackColor = System.Drawing.Color.Transparent;
			this.txt_Prev.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.txt_Prev.Image = null;
			this.txt_Prev.ImageLocation = EditPageScreenBaseSetting.Default.txt_Prev_ImagePath;	// ページをめくる
			this.txt_Prev.ErrorImage = null;
			this.txt_Prev.InitialImage = null;
			this.txt_Prev.Location = new System.Drawing.Point(5, 298);
			this.txt_Prev.Name = "txt_Prev";
			this.txt_Prev.Size = new System.Drawing.Size(68, 13);
			this.txt_Prev.TabStop = false;
			// 
			// txt_Next
			// 
			this.txt_Next.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.txt_Next.BackColor = System.Drawing.Color.Transparent;
			this.txt_Next.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.txt_Next.Image = null;
			this.txt_Next.ImageLocation = EditPageScreenBaseSetting.Default.txt_Next_ImagePath;	// ページをめくる
			this.txt_Next.ErrorImage = null;
			this.txt_Next.InitialImage = null;
			this.txt_Next.Location = new System.Drawing.Point(746, 298);
			this.txt_Next.Name = "txt_Next";
			this.txt_Next.Size = new System.Drawing.Size(68, 13);
			this.txt_Next.TabStop = false;
			// 
			// txt_RightPage
			// 
			this.txt_RightPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.txt_RightPage.BackColor = System.Drawing.Color.Transparent;
			this.txt_RightPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.txt_RightPage.Image = null;
			this.txt_RightPage.ErrorImage = null;
			this.txt_RightPage.InitialImage = null;
			this.txt_RightPage.Location = EditPageScreenBaseSetting.Default.txt_PageRight_Location;
			this.txt_RightPage.Name = "txt_RightPage";
			this.txt_RightPage.Size = new System.Drawing.Size(68, 16);
			this.txt_RightPage.TabStop = false;
			this.txt_RightPage.Paint += new System.Windows.Forms.PaintEventHandler(this.txt_RightPage_Paint);
			// 
			// txt_LeftPage
			// 
			this.txt_LeftPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txt_LeftPage.BackColor = System.Drawing.Color.Transparent;
			this.txt_LeftPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.txt_LeftPage.Image = null;
			this.txt_LeftPage.ErrorImage = null;
			this.txt_LeftPage.InitialImage = null;
			this.txt_LeftPage.Location = EditPageScreenBaseSetting.Default.txt_PageLeft_Location;
			this.txt_LeftPage.Name = "txt_LeftPage";
			this.txt_LeftPage.Size = new System.Drawing.Size(68, 16);
			this.txt_LeftPage.TabStop = false;
			this.txt_LeftPage.Paint += new System.Windows.Forms.PaintEventHandler (this.txt_LeftPage_Paint);
			// 
			// _panelPBView
			// 
			this._panelPBView.BackColor = System.Drawing.Color.Transparent;
			this._panelPBView.Name = "_panelPBView";
			this._panelPBView.Size = new System.Drawing.Size (651, 500);
			this._panelPBView.Location = new System.Drawing.Point (83, 22);
			this._panelPBView.Anchor = AnchorStyles.Top
				| AnchorStyles.Bottom
				| AnchorStyles.Left
				| AnchorStyles.Right;
			// 
			// btnBackPage
			// 
			this.btnBackPage.Anchor = AnchorStyles.Left;
			this.btnBackPage.Location = new System.Drawing.Point(5, 208);
			this.btnBackPage.BackColor = System.Drawing.Color.Transparent;
			this.btnBackPage.Name = "btnBackPage";
			this.btnBackPage.Size = new System.Drawing.Size(68, 94);
			this.btnBackPage.TabIndex = 0;
			this.btnBackPage.WaitBitmap = null;
			this.btnBackPage.WaitBitmapFilePath = EditPageScreenBaseSetting.Default.btn_Prev_NImagePath;
			this.btnBackPage.PushedBitmap = null;
			this.btnBackPage.PushedBitmapFilePath = EditPageScreenBaseSetting.Default.btn_Prev_CImagePath;
			this.btnBackPage.DisableBitmap = null;
			this.btnBackPage.DisableBitmapFilePath = EditPageScreenBaseSetting.Default.btn_Prev_DImagePath;
			this.btnBackPage.UseVisualStyleBackColor = true;
			this.btnBackPage.Click += new System.EventHandler (this.btnBackPage_Click);
			// 
			// btnNextPage
			// 
			this.btnNextPage.Anchor = AnchorStyles.Right;
			this.btnNextPage.Location = new System.Drawing.Point(746, 208);
			this.btnNextPage.BackColor = System.Drawing.Color.Transparent;
			this.btnNextPage.Name = "btnNextPage";
			this.btnNextPage.Size = new System.Drawing.Size(68, 94);
			this.btnNextPage.TabIndex = 1;
			this.btnNextPage.WaitBitmap = null;
			this.btnNextPage.WaitBitmapFilePath = EditPageScreenBaseSetting.Default.btn_Next_NImagePath;
			this.btnNextPage.PushedBitmap = null;
			this.btnNextPage.PushedBitmapFilePath = EditPageScreenBaseSetting.Default.btn_Next_CImagePath;
			this.btnNextPage.DisableBitmap = null;
			this.btnNextPage.DisableBitmapFilePath = EditPageScreenBaseSetting.Default.btn_Next_DImagePath;
			this.btnNextPage.UseVisualStyleBackColor = true;
			this.btnNextPage.Click += new System.EventHandler (this.btnNextPage_Click);
			// 
			// _pageViewControlPanel
			// 
			this._pageViewControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this._pageViewControlPanel.BackColor = System.Drawing.Color.Transparent;
			this._pageViewControlPanel.Location = new System.Drawing.Point(815, 5);
			this._pageViewControlPanel.Name = "_pageViewControlPanel";
			this._pageViewControlPanel.Size = new System.Drawing.Size(179, 79);
			this._pageViewControlPanel.TabIndex = 12;
			this._pageViewControlPanel.Visible_BtnZoomin = true;
			this._pageViewControlPanel.OnZoominClick += new System.EventHandler (this.pageViewControlPanel_OnZoominClick);
			// 
			// _photoBookControlPanel
			// 
			this._photoBookControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._photoBookControlPanel.BackColor = System.Drawing.Color.Transparent;
			this._photoBookControlPanel.Location = new System.Drawing.Point(780, 91);
			this._photoBookControlPanel.Name = "_photoBookControlPanel";
			this._photoBookControlPanel.Size = new System.Drawing.Size(228, 394);
			this._photoBookControlPanel.TabIndex = 13;
			this._photoBookControlPanel.Visible_AddCommentButton = true;
			this._photoBookControlPanel.Visible_AddStampButton = true;
			this._photoBookControlPanel.Visible_AutoAdjustColorButton = true;
			this._photoBookControlPanel.Visible_ChangeBgcolorButton = true;
			this._photoBookControlPanel.Visible_ChangeLayoutButton = true;
			this._photoBookControlPanel.Visible_ShowDateCheckButton = true;
			this._photoBookControlPanel.OnChangeLayoutClick += new System.EventHandler (this.photoBookControlPanel_OnChangeLayoutClick);
			this._photoBookControlPanel.OnAutoAdjustColorClick += new System.EventHandler (this.photoBookControlPanel_OnAutoAdjustColorClick);
			this._photoBookControlPanel.OnChangeBgcolorClick += new System.EventHandler (this.photoBookControlPanel_OnChangeBgcolorClick);
			this._photoBookControlPanel.OnAddStampClick += new System.EventHandler (this.photoBookControlPanel_OnAddStampClick);
			this._photoBookControlPanel.OnAddCommentClick += new System.EventHandler (this.photoBookControlPanel_OnAddCommentClick);
			this._photoBookControlPanel.OnUndoClick += new System.EventHandler (this.photoBookControlPanel_OnUndoClick);
			// 
			// EditPageScreenBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.Controls.Add(txt_Prev);
			this.Controls.Add(txt_Next);
			this.Controls.Add(txt_LeftPage);
			this.Controls.Add(txt_RightPage);
			this.Controls.Add(btnBackPage);
			this.Controls.Add(btnNextPage);
			this.Controls.Add(this._panelPBView);
			this.Controls.Add(_pageViewControlPanel);
			this.Controls.Add(_photoBookControlPanel);
			this.Name = "EditPageScreenBase";
			this.Size = new System.Drawing.Size(1024, 622);
			this.Load += new System.EventHandler (this.EditPageScreenBase_Load);
			((System.ComponentModel.ISupportInitialize)(this.txt_Prev)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_Next)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_LeftPage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txt_RightPage)).EndInit();
			this._panelPBView.ResumeLayout (false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 表紙以外＜次ページを表示する画像＞
		/// </summary>
		private ServiceApp.Common.CustomUserControl.CustomPictureBox txt_Next;
		/// <summary>
		/// 表紙以外＜前ページを表示する画像＞
		/// </summary>
		private ServiceApp.Common.CustomUserControl.CustomPictureBox txt_Prev;
		/// <summary>
		/// ＜左ページを表記する＞
		/// </summary>
		protected internal ServiceApp.Common.CustomUserControl.CustomPictureBox txt_LeftPage;
		/// <summary>
		/// ＜右ページを表記する＞
		/// </summary>
		protected internal ServiceApp.Common.CustomUserControl.CustomPictureBox txt_RightPage;
		/// <summary>
		/// 表紙以外＜前ページを表示するボタン＞
		/// </summary>
		private ServiceApp.Common.CustomUserControl.SoundButton btnBackPage;

		/// <summary>
		/// 表紙以外＜次ページを表示するボタン＞
		/// </summary>
		private ServiceApp.Common.CustomUserControl.SoundButton btnNextPage;

		/// <summary>
		/// ページ表示操作パネル
		/// </summary>
		protected internal PageViewControlPanel _pageViewControlPanel;

		/// <summary>
		/// フォトブック編集操作用のコントロールパネル
		/// </summary>
		protected internal PhotoBookControlPanel _photoBookControlPanel;

		/// <summary>
		/// PhotoBookVeiewer配置領域パネル
		/// </summary>
		protected System.Windows.Forms.Panel _panelPBView;
		#endregion

	}
}
