/*
 * Windows Forms photo selector built on AlbumSelector. It supplies OrderAlbumBox as the large
 * thumbnail box, swaps in a new image list and rebuilds the view, and starts a URL-based thumbnail
 * loader over the current list. Each method logs a trace at start and end, passes
 * ServiceAppException through unchanged, and logs and wraps any other exception as a fatal
 * unexpected error. RefreshOrderAlbumSelector disposes the previous images before replacing them.
 * StartLoadThumbnailThread reads _imageList when it is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NorsaVex.Log;
using ServiceApp.Common.Exception;
using ServiceApp.Common.Data;
using YearAlbum.Controller;

namespace YearAlbum.View
{
	/// <summary>
	/// OrderAlbumSelector:アルバム写真選択コントロール。
	/// </summary>
	public class OrderAlbumSelector : AlbumSelector
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private IContainer components;

		#region コンストラクタ
		/// <summary>
		/// OrderAlbumSelectorコンストラクタ
		/// </summary>
		public OrderAlbumSelector()
		{
			//// このコールは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}
		#endregion

		#region IDisposable メンバ
		/// <summary>
		/// OrderAlbumSelector終了処理
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose call, not on the
			// finalizer path.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
		}
		#endregion

		#region サムネイルボックスの作成（拡大）
		/// <summary>
		/// サムネイルボックスの作成（拡大）
		/// </summary>
		/// <param name="index">インデックス</param>
		/// <returns>サムネイルボックスインクタンス</returns>
		protected override ThumbnailBox CreateThumbnailBoxInstanceLarge(int index)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE
				, NorsaVex.Interfaces.LogMessage.START_OF_METHOD);

			try
			{
				// OrderAlbumBoxを生成し返す
				return new OrderAlbumBox();
			}
			catch (ServiceAppException)
			{
				// Rethrowing keeps an already-classified error and its stack trace instead of
				// wrapping it a second time.
				throw;
			}
			catch (Exception ex)
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
				// Any other failure is logged in full, then wrapped as FATAL/UNEXPECTED with the
				// method name, keeping the original as the inner exception.
				throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNEXPECTED,
					"CreateThumbnailBoxInstanceLarge error.", ex);
			}
			finally
			{
				// Runs on both the success and the exception path, so every start trace gets a
				// matching end trace.
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE
					, NorsaVex.Interfaces.LogMessage.END_OF_METHOD);
			}
		}
		#endregion

		#region OrderAlbumビューリフレッシュ処理
		/// <summary>
		/// OrderAlbumビューリフレッシュ処理
		/// </summary>
		/// <param name="imageList">画像リスト</param>
		public void RefreshOrderAlbumSelector(List<ImageData> imageList)
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE
				, NorsaVex.Interfaces.LogMessage.START_OF_METHOD);

			try
			{
				// 画像リストの破棄
				foreach (ImageData imageData in _imageList)
				{
					// The old images are disposed before the new list takes their place, so the
					// caller must not keep using images from the previous list.
					imageData.Dispose();
				}

				// 画像リストを初期化
				_imageList = imageList;

				// ソート種別に基づいて画像リストをソート
				Sort(SortType.SORT_TYPE_DEFUALT);

				// サムネイルボックスのレイアウトを計算する
				CalculateThumbnailLayout(_imageList.Count);

				// StartIndexを初期化
				CurrentStartIndex = 0;
				// A non-empty list scrolls to its first image, because the start index has just
				// been reset to 0. An empty list rebuilds the page instead.
				if (_imageList != null && _imageList.Count > 0)
				{
					// スクロール
					ScrollToSpecifiedPage(_imageList[CurrentStartIndex]);
				}
				else
				{
					// 指定したページを再構築
					ReCreatePage();
				}
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (Exception ex)
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
				throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNEXPECTED,
					"RefreshOrderAlbumSelector error.", ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE
					, NorsaVex.Interfaces.LogMessage.END_OF_METHOD);
			}
		}
		#endregion

		#region サムネイルロードスレッドの開始
		/// <summary>
		/// サムネイルロードスレッドの開始
		/// 派生クラスから呼び出すようにするため、オーバライド化
		/// </summary>
		public override void StartLoadThumbnailThread()
		{
			LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE
				, NorsaVex.Interfaces.LogMessage.START_OF_METHOD);

			try
			{
				// 顧客写真のロードスレッドを作成
				this._thLtc = new ThreadLoadThumbnailByURLController(_imageList);
				// The handler is attached before StartProcess, so load events raised once loading
				// begins reach _thLtc_LoadTask.
				this._thLtc.LoadTask += new EventHandler(_thLtc_LoadTask);
				this._thLtc.StartProcess();
			}
			catch (ServiceAppException)
			{
				throw;
			}
			catch (Exception ex)
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.ERROR, ex.ToString());
				throw new ServiceAppException(Errorlevel.FATAL, ErrorCode.UNEXPECTED,
					"StartLoadThumbnailThread error.", ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.TRACE
					, NorsaVex.Interfaces.LogMessage.END_OF_METHOD);
			}
		}
		#endregion
	}
}
