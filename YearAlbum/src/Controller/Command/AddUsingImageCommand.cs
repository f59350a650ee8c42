/*
 * Adds one image to a page's edit: a static factory binds the shared photo book and its
 * controller, and execution marks the image selected, copies its rotation, appends it to the
 * inherited image list, then defers to the base auto-layout step.
 */
using System;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace YearAlbum.Controller.Command
{
	/// <summary>
	/// 利用画像追加コマンド
	/// </summary>
	internal sealed class AddUsingImageCommand : BaseAutoLayout4ImageEditCommand, ICommand
	{
		/// <summary>
		/// コマンドインスタンス作成
		/// </summary>
		/// <param name="targetPage">対象ページ</param>
		/// <param name="targetImage">追加対象画像</param>
		/// <returns>コマンドインスタンス</returns>
		internal static ICommand Create(Page targetPage, ImageData targetImage)
		{
			// Both dependencies come from process-wide singletons, so each command acts on the
			// current photo book.
			return new AddUsingImageCommand(CommonData.GetInstance().PhotoBook, ControllerContainer.Instance().PhotoBookController, targetPage, targetImage);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="photoBook">フォトブック</param>
		/// <param name="photoBookController">フォトブックコントローラ</param>
		/// <param name="targetPage">対象ページ</param>
		/// <param name="targetImage">追加対象画像</param>
		private AddUsingImageCommand(PhotoBook photoBook, PhotoBookController photoBookController, Page targetPage, ImageData targetImage)
			: base(photoBook, photoBookController, targetPage, targetImage)
		{

		}

		/// <summary>
		/// コマンド実行
		/// </summary>
		/// <returns>true:成功  false:失敗(中断)</returns>
		protected internal override Boolean MainExecuteInrternal()
		{
			LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.M_CALL_START);

			try
			{
				this.TargetImage.IsSelected = true;
				// Rotate is copied into ImageRotation here, so the value is already set when the
				// base step runs.
				this.TargetImage.EditData.ImageRotation = this.TargetImage.EditData.Rotate;
				this.ImageList.Add(this.TargetImage);

				// Returns whatever the base step returns; this method does not undo the add or the
				// selection if that result is false.
				return base.MainExecuteInrternal();
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.INFO, LogMessage.M_CALL_START);
			}
		}
	}
}
