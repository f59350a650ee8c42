/*
 * Base command for switching a page's layout to another page of the same page type. The
 * pre-execute step checks that both the source and the destination page match the subclass's
 * TargetPageType, then defers to the base check. The post-execute step finds the book's first page
 * of the destination type. It carries over the source page's title, comment and ruby text frames,
 * then its instance id, preview info and selected design. ReplaceDuplicatePage4PageType lets
 * subclasses put a page returned by the photo book controller in place of the first page of a
 * given type.
 */
using System;
using System.Drawing;
using System.Linq;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;

namespace YearAlbum.Controller.Command
{
	/// <summary>
	/// レイアウト変更(if文版）のベースコマンド
	/// </summary>
	internal class BaseChangeLayoutWithoutAutoLayoutCommand : BaseEditCommand
	{
		/// <summary>
		/// Used only by ReplaceDuplicatePage4PageType to produce the replacement page data.
		/// </summary>
		protected PhotoBookController _photoBookController;

		protected TextController _textController;

		/// <summary>
		/// Source page whose text frames, instance id, preview info and selected design are copied
		/// during post-execute.
		/// </summary>
		protected Page _srcPage;

		/// <summary>
		/// 変更先ページ
		/// </summary>
		protected Page _distPage;

		/// <summary>
		/// 変更先ページのページタイプ
		/// </summary>
		protected virtual PageType TargetPageType
		{
			// Every subclass has to override this; the pre-execute check calls it and would
			// otherwise throw.
			get { throw new NotImplementedException( "TargetPageType" ); }
		}


		/// <summary>
		/// The constructor only stores references and does no validation; the page type checks
		/// happen in PreExecuteInrternal.
		/// </summary>
		protected BaseChangeLayoutWithoutAutoLayoutCommand( 
			PhotoBook photoBook, 
			PhotoBookController photoBookController,
			TextController textController,
			Page srcPage, 
			Page distPage )
			: base( photoBook )
		{
			_srcPage = srcPage;
			_distPage = distPage;
			_photoBookController = photoBookController;
			_textController = textController;
		}

		/// <summary>
		/// 実行前処理。
		/// </summary>
		/// <returns>正常に処理ができた場合はTrue。途中で致命的なエラーが発生した場合はFalse。</returns>
		protected internal override bool PreExecuteInrternal()
		{
			LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );
			try
			{
				// 変更先(元)のページのタイプと、コマンドに割り当てられているページのタイプが同じかどうか
				if ( _srcPage.Type != this.TargetPageType )
				{
					// A mismatch throws rather than returning false, so the base pre-execute check
					// is never reached.
					throw new ServiceAppException( Errorlevel.UNKNOWN, ErrorCode.ARGUMENT_ERROR, string.Format(
						"_srcPage.Type is {0}. _srcPage.Type should be {1}.",
						_srcPage.Type.ToString(),
						this.TargetPageType.ToString() ) );
				}

				// 変更後のページのタイプと、コマンドに割り当てられているページのタイプが同じかどうか
				if ( _distPage.Type != this.TargetPageType )
				{
					throw new ServiceAppException( Errorlevel.UNKNOWN, ErrorCode.ARGUMENT_ERROR, string.Format(
						"_distPage.Type is {0}. _distPage.Type should be {1}.",
						_distPage.Type.ToString(),
						this.TargetPageType.ToString() ) );
				}

				// The base check runs only after both page types have matched TargetPageType.
				return base.PreExecuteInrternal();
				
			}
			finally
			{
				LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );
			}
		}

		/// <summary>
		/// 実行後処理を行います。
		/// </summary>
		protected internal override bool PostExecuteInrternal()
		{
			// The target is looked up in PageBase by _distPage's type, so the copies land on the
			// book's first page of that type rather than on _distPage itself. A page of that type
			// must already be in PageBase.
			LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );
			try
			{
				// 本のページの配列から、変更先のページを取得する
				Page page = PhotoBook.PageBase.Find( p => p.Type == _distPage.Type );

				// フレームを引き継ぐ処理
				this.InheritFrames( _srcPage, page );

				// ページインスタンスIDを上書きする
				page.PageInstanceId = _srcPage.PageInstanceId;

				// PreviewInfoを上書きする
				page.PreviewInfo = _srcPage.PreviewInfo;

				// 選択デザインを上書きする
				page.SelectDesign = _srcPage.SelectDesign;

				// Base post-processing runs only after every value has been carried over to the
				// target page.
				return base.PostExecuteInrternal();
			}
			finally
			{
				LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );
			}
		}

		/// <summary>
		/// フレームを引き継ぎを行います。
		/// </summary>
		protected virtual void InheritFrames( Page srcPage, Page distPage )
		{
			// Only title, comment and ruby text frames are carried over; photo frames are left
			// untouched. Subclasses may override this to carry over more.
			LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );
			try
			{
				// お写真フレーム以外のフレーム情報の引き継ぎ
				this.InheritTextFrame( srcPage, distPage, TextType.TITLE );
				this.InheritTextFrame( srcPage, distPage, TextType.COMMENT );
				this.InheritTextFrame( srcPage, distPage, TextType.RUBY );
			}
			finally
			{
				LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );
			}
		}

		/// <summary>
		/// ページを指定し、テキストフレームを引き継ぐ
		/// </summary>
		protected void InheritTextFrame( Page srcPage, Page distPage, TextType textType )
		{
			// The destination's StringFormat copy and keyboard image are saved before its TextData
			// is replaced, then written back. The source text thus arrives with the destination's
			// alignment, so a centred title stays centred.
			LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );
			try
			{
				// テキストタイプがtextTypeの, フレームを返す。
				// 元ページから取得
				Frame srcFrame = srcPage.FrameList.FirstOrDefault(
					frame => frame.Type == FrameType.TEXT && frame.TextData.Type == textType );

				// No source frame of this text type means there is nothing to carry over, and the
				// destination is left as it is.
				if ( srcFrame == null )
				{
					return;
				}

				// 先ページから取得
				Frame distFrame = distPage.FrameList.FirstOrDefault(
					frame => frame.Type == FrameType.TEXT && frame.TextData.Type == textType );

				// The destination has no frame of this text type to receive the text, so the
				// source text is dropped.
				if ( distFrame == null )
				{
					return;
				}

				// フレームには文字サイズが からはキーボードの画像の情報が入っているので確保しておく
				string src_keybord = distFrame.TextData.KeyboardImg;
				
				// 文字整列の情報も確保しておく
				StringFormat dist_text_format = new StringFormat( distFrame.TextData.EditData.Format );

				// 引き継ぐ。
				distFrame.TextData = srcFrame.TextData;


				// 文字整列の情報も差し替える
				distFrame.TextData.EditData.Format = dist_text_format;

				// キーボードの画像の情報も差し替える
				distFrame.TextData.KeyboardImg = src_keybord;
			}
			finally
			{
				LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );
			}
		}

		/// <summary>
		/// ページを指定し、ページを差し替える
		/// </summary>
		/// <param name="distPageType">差し替えるページのページタイプ</param>
		/// <param name="distPage">差し替え元のページ</param>
		protected void ReplaceDuplicatePage4PageType( PageType distPageType, Page distPage )
		{
			// FindIndex gives -1 when no page has distPageType, and the indexer assignment then
			// throws ArgumentOutOfRangeException.
			LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );
			try
			{
				// ページタイプが、distPageTypeのページを取得する
				int index = PhotoBook.PageBase.FindIndex( p => p.Type == distPageType );

				// 差し替え
				PhotoBook.PageBase[ index ] = _photoBookController.DuplicatePageData( distPage );
			}
			finally
			{
				LogWriterCS.Instance.WriteLog( LogLevel.DEBUG, LogMessage.START );
			}
		}
	}
}
