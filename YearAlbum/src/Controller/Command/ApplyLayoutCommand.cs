/*
 * Re-applies a layout to the same page before handing off to the base auto-layout command. Preview
 * images are deselected and removed from ImageList. Reserved images that have an image are marked
 * selected, added to ImageList and recorded in an exclusion list. All reserve states are then
 * cleared and the base command runs. During that run, the reset override skips the recorded images
 * so they keep their edit data.
 */
using System.Collections.Generic;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using NorsaVex.Log;

namespace YearAlbum.Controller.Command
{
	/// <summary>
	/// 同じページでレイアウト入れ替えのコマンド
	/// 画像は再抽選
	/// プロパティ入れ替え
	/// レイアウト再設定
	/// </summary>
	internal sealed class ApplyLayoutCommand : BaseAutoLayout4ImageEditCommand, ICommand
	{
		#region ICommand の実装

		/// <summary>
		/// Builds the command from the shared photo book and controller singletons, so those must
		/// already be set up.
		/// </summary>
		internal static ICommand Create(Page targetPage)
		{
			PhotoBook photoBook = CommonData.GetInstance().PhotoBook;
			PhotoBookController photoBookController = ControllerContainer.Instance().PhotoBookController;

			return new ApplyLayoutCommand(photoBook, photoBookController, targetPage);
		}

		#endregion

		/// <summary>
		/// Filled in MainExecuteInrternal and read by ResetEditImageDatasExcludeTarget, so
		/// execution must fill it before the base reset runs.
		/// </summary>
		List<ImageData> _excludeImageDataList = new List<ImageData>();

		/// <summary>
		/// インスタンス生成
		/// </summary>
		/// <param name="photoBook">フォトブック</param>
		/// <param name="photoBookController">フォトブックコントローラ</param>
		/// <param name="targetPage">対象のページ</param>
		private ApplyLayoutCommand(PhotoBook photoBook , PhotoBookController photoBookController , Page targetPage)
			:base(photoBook , photoBookController , targetPage , null)
		{ }

		/// <summary>
		/// コマンドの実行に特化する
		/// </summary>
		/// <returns>コマンドが正常に実行されることを保証する場合は True, それ以外は False</returns>
		protected internal override bool MainExecuteInrternal()
		{
			using (LogWriterCS.Instance.AutoIndentWriteLog())
			{
				//すべての予約済み情報を実画像に上書き
				foreach (ImageData data in ImageList)
				{
					if (data.ReserveType == ImageEditReserveType.Preview)
					{
						//プレビュー用選択解除
						PhotoBookController.DeselectImageData(data);
					}
				}
				//プレビュー情報削除
				ImageList.RemoveAll(i => i.ReserveType == ImageEditReserveType.Preview);

				//対象画像リスト作成
				foreach (ImageData data in CommonData.GetInstance().ImageDataList.List)
				{
					// Only reserved entries are taken, and only those with an image.
					if (data.ReserveType != ImageEditReserveType.Reserve || data.NoImage)
					{
						continue;
					}

					data.IsSelected = true;
					data.EditData.ImageRotation = data.EditData.Rotate;
					ImageList.Add(data);

					_excludeImageDataList.Add(data);
				}

				//予約状態を全て削除
				CommonData.GetInstance().ImageDataList.ClearReserveState();

				// Runs after ClearReserveState, which must follow the loop because the loop reads
				// ReserveType.
				return base.MainExecuteInrternal();
			}
		}

		/// <summary>
		/// 対象ページの編集対象に指定された画像以外をリセットする
		/// </summary>
		protected override void ResetEditImageDatasExcludeTarget()
		{
			using (LogWriterCS.Instance.AutoIndentWriteLog())
			{
				// Resets every image except the newly added ones and those flagged both
				// BrokenImage and NoImage.
				ImageList.FindAll(i => !_excludeImageDataList.Contains(i) && !(i.BrokenImage && i.NoImage)).ForEach(i => ResetEditImageData(i));
			}
		}
	}
}
