/*
 * Builds the photobook's title and colophon pages from the selected template, then turns the
 * book's pages into an ordered list of PageInfo entries for the preview control. Each PageInfo
 * carries a file name, a pixel size, a control page type and a spread flag. When CoverDesign is
 * set, cover entries come from cover images re-saved into the `_previewSpoolPath` folder.
 * Otherwise they come from the Front page's left, right and spine preview regions.
 * CreatePreviewSpinePageInfoList reads the spine size that CreatePreviewPageInfoList writes into
 * the Front page's Spine region, so it must run after it. Every method logs its start and end, and
 * wraps failures as ServiceAppException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using NorsaVex.Control;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using System.Web.Script.Serialization;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using PageType = ServiceApp.Common.Data.PageType;
using ControlPageType = NorsaVex.Control.PageType;

namespace ServiceApp.Common.Controller
{
	/// <summary>
	/// PhotoBookクラス
	/// </summary>
	public partial class PhotoBookController
	{
		#region (private) メソッド

		/// <summary>
		/// コロフォンページを作成する。
		/// </summary>
		/// <param name="photobook">photobook</param>
		/// <param name="colophon">コロフォン情報</param>
		public bool SetColophonPage(PhotoBook photobook, Page colophon)
		{
			// MethodEnd is logged in the finally block, so it is written on every exit: early
			// returns, the normal return and thrown exceptions.
			LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodStart);

			try
			{
				Page newPage = null;						// 新規作成ページ情報
				List<Page> pageList;					// テンプレートリスト
				List<TextType> textTypeList;			// テキストタイプリスト
				Frame colophonFrame;					// コロフォンフレームデータ
				Frame newPageFrame;						// 新規作成ページフレームデータ

				// The template pages in this list are always passed through DuplicatePageData
				// before they are edited or added to the photobook.
				pageList = CommonData.GetInstance().TemplateList.SelectedTemplate.PageList;

				// A null colophon means a new colophon page is created. A non-null colophon is
				// rebuilt from its template page while keeping the user's text, fonts and design.
				if (colophon == null) // コロフォンページの新規作成
				{
					// 新規作成は、最後に作成したコロフォンページを使用して作成する。
					if (hasLatestOrderCondition)
					{
						// Prefers the template page whose FilePath matches the layout stored for
						// Colophon in the last order. If none matches, it falls back to the first
						// Colophon template page, and returns false if the template has none.
						EditStyleInfo lastEditStyle = CommonData.GetInstance().LatestOrderCondition[PageType.Colophon];
						newPage = pageList.Find(x => x.FilePath == lastEditStyle.Layout);
					}
					if (newPage == null)
					{
						newPage = pageList.FirstOrDefault(x => x.Type == PageType.Colophon);
						if (newPage == null)
						{
							return false;
						}
					}
					newPage = DuplicatePageData(newPage);
				}
				else
				{
					// 開いているphotobookのデータを最新のデータで上書きする
					newPage = DuplicatePageData(pageList.FirstOrDefault(x => x.FilePath == colophon.FilePath));

					// テキストフレーム上書き
					textTypeList = new List<TextType>
						               	{
						               		TextType.Title,
						               		TextType.SubTitle
						               	};
					// Only Title and SubTitle frames are carried over: their text and font name
					// always, their font size only for Title. SubTitle therefore returns to the
					// template's size. If either page lacks a text frame of that type, Find
					// returns null and the dereference throws, which ends up as a Fatal/System
					// ServiceAppException.
					foreach (TextType type in textTypeList)
					{
						colophonFrame = colophon.FrameList.Find(frame => frame.Type == FrameType.Text && frame.TextData.Type == type);
						newPageFrame = newPage.FrameList.Find(frame => frame.Type == FrameType.Text && frame.TextData.Type == type);

						newPageFrame.TextData.EditData.Text = colophonFrame.TextData.EditData.Text;
						newPageFrame.TextData.EditData.FontName = colophonFrame.TextData.EditData.FontName;
						if (type == TextType.Title)
						{
							newPageFrame.TextData.EditData.FontSize = colophonFrame.TextData.EditData.FontSize;
						}
					}

					// レイアウト上書き
					newPage.SelectDesign = colophon.SelectDesign;

					// 既存のコロフォンページを外す
					photobook.PageBase.RemoveAt(photobook.PageBase.Count - 1);
				}

				//プレビュー画像の情報を取得
				newPage.PreviewInfo = new List<PreviewInfo>();
				// The preview list is replaced with exactly one Both-region entry.
				// CreatePreviewPageInfoList looks this entry up with Single, so a second Both
				// entry would make it throw. Before this point, an existing colophon was removed
				// with RemoveAt(Count - 1), which expects it to be the last page; the new page is
				// appended at that same end position.
				PreviewInfo previewInfo;
				previewInfo = new PreviewInfo();
				previewInfo.OutputRegion = OutputRegion.Both;
				previewInfo.FileName = PREVIEW_FMT_COLOPHON;
				newPage.PreviewInfo.Add(previewInfo);

				// ページ追加
				photobook.PageBase.Add(newPage);

				// レイアウトイメージを作成する。
				if (colophon != null && !SetColophonLayoutImage(photobook, newPage))
				{
					// The layout image is regenerated only when an existing colophon is refreshed.
					// If that fails, false is returned but the new page stays in PageBase.
					return false;
				}
			}
			catch (ServiceAppException ex)
			{
				// Application exceptions are logged and rethrown unchanged; all others are wrapped
				// as Fatal/System with the original as inner exception.
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				throw;
			}
			catch (ThreadAbortException)
			{
				// Thread aborts get their own catch so they are logged as a warning and not
				// wrapped by the general handler below.
				LogWriterCS.Instance.WriteLog(LogLevel.WARN, " ** abort thread ** ");
				throw;
			}
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodEnd);
			}
			return true;
		}

		/// <summary>
		/// 表紙のデフォルトページを作成する。
		/// </summary>
		/// <param name="photobook">photobook</param>
		/// <param name="pageList">ページリスト</param>
		private bool SetTitlePageDefault(PhotoBook photobook, List<Page> pageList)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodStart);

			try
			{
				if (pageList == null ||
					photobook == null)
				{
					// Missing arguments return false here instead of throwing.
					return false;
				}

				Page titlePage = null;							// 表紙ページ情報
				Page titlePageForSpread;						// 見開き分割後の表紙テンプレート情報

				// 表紙の場合は選ばれていたものを使用する
				if (hasLatestOrderCondition)
				{
					// The same lookup as for the colophon: first the last order's title layout,
					// then the first Title template page.
					var lastEditStyle = CommonData.GetInstance().LatestOrderCondition[PageType.Title];
					titlePage = pageList.Find(x => x.FilePath == lastEditStyle.Layout);
				}
				if (titlePage == null)
				{
					titlePage = pageList.FirstOrDefault(x => x.Type == PageType.Title);
					if (titlePage == null)
					{
						return false;
					}	
				}

				titlePageForSpread = DuplicatePageData(titlePage);

				//プレビュー画像の情報を取得
				titlePageForSpread.PreviewInfo = new List<PreviewInfo>();
				// As with the colophon, the title page gets a single Both-region preview entry.
				var preview = new PreviewInfo();
				preview.OutputRegion = OutputRegion.Both;

					preview.FileName = PREVIEW_FMT_TITLE;
				titlePageForSpread.PreviewInfo.Add(preview);

// ページ追加
                int count = photobook.PageBase.Count(x => (x.Type == PageType.Front));
			    // The insert position depends on how many Front pages exist. With none, the title
			    // goes to index 0. With one, it goes to index 1; for example, [Front, Middle, …]
			    // becomes [Front, Title, Middle, …], provided the Front page sits at index 0. With
			    // two or more, false is returned and nothing is inserted.
			    switch (count)
			    {
			        case 0:
			            photobook.PageBase.Insert(0, titlePageForSpread);
			            break;
			        case 1:
			            photobook.PageBase.Insert(1, titlePageForSpread);
			            break;
			        default:
                        return false;
			    }

				// デフォルトデザインを選択する
				if (titlePageForSpread.SelectDesign == null &&
					!SetDefaultDesign(photobook, PageType.Title))
				{
					// SetDefaultDesign runs only when the copied title page has no design. On
					// failure, the title page stays inserted and false is returned.
					LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, "SetTitlePageDefault ->  SetDefaultDesign error.");
					return false;
				}
			}
			catch (ServiceAppException ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				// The message is replaced with a fixed text and no inner exception is passed on.
				// The original message survives only in the log line above.
				throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "Failed to set front page.");
			}
			catch (ThreadAbortException)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.WARN, " ** abort thread ** ");
				throw;
			}
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodEnd);
			}
			return true;
		}
		#endregion

		#region パブリック メソッド

		#region プレビュー画像処理用
		/// <summary>
		/// プレビュー画像生成処理
		/// </summary>
		/// <param name="photobook">フォトブック情報</param>
		/// <param name="spoolPath">プレビュー支援フォルダ名</param>
		/// <param name="list">プレビュー情報リスト</param>
		/// <param name="fullPage">見開きページ表示フラグ</param>
		/// <returns>成功:true 失敗:false</returns>
		public bool CreatePreviewPageInfoList(PhotoBook photobook, string spoolPath, ref List<PageInfo> list, bool fullPage, ProductData productData)
		{
			LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodStart);
			try
			{
				// The first pass appends one entry per page in PageBase order, skipping Front;
				// when fullPage is false it keeps only Middle pages. Cover entries are added to
				// both ends after the loop.
				foreach (Page page in photobook.PageBase)
				{
					// 表紙以外はここで処理する
					if (page.Type == PageType.Front)
					{
						continue;
					}

					// ページ単位での差し替えの場合は中ページのみ処理する
					if (!fullPage && page.Type != PageType.Middle)
					{
						continue;
					}

					// 見開き/１ページの情報取得
					ClipRect cr = GetClipedPaperRect(photobook, page, photobook.SizeInfo.PreviewImageScale);

					// Width and height come from the Both rectangle of the page's clip rect,
					// scaled by PreviewImageScale.
					var pi = new PageInfo();
					// プレビュー情報を取得
					PreviewInfo preview = page.PreviewInfo.Single(x => x.OutputRegion == OutputRegion.Both);
					pi.FileName = preview.FileName;
					pi.Width = cr.Both.Width;
					pi.Height = cr.Both.Height;
					// In this loop SpreadPage is simply the inverse of IsTreatFrontForMiddle,
					// applied to every page alike.
					if (productData.IsTreatFrontForMiddle)
					{
						pi.SpreadPage = false;
					}
					else
					{
						pi.SpreadPage = true;
					}

					// ThinTop and ThinBack both map to Thin. Any unlisted type leaves pi.Type at
					// its default value.
					switch (page.Type)
					{
						#region タイトル
					    case PageType.Title:
					        pi.Type = ControlPageType.Title;
					        break;
                        #endregion

                        #region ページ物理プレビュー用
                        // ページ物理プレビュー用
                        case PageType.ThinTop:
                            pi.Type = ControlPageType.Thin;
                            break;
                        case PageType.ThinBack:
                            pi.Type = ControlPageType.Thin;
                            break;
                        #endregion

                        #region 中
                        case PageType.Middle:
                            pi.Type = ControlPageType.Middle;
                            break;
						#endregion

						#region コロフォン
						case PageType.Colophon:
							pi.Type = ControlPageType.Colophon;
							break;
					#endregion

						default:
							break;
					}
					list.Add(pi);

				}

				// 表紙
				if (fullPage)
				{
					// 見開き 両対向
					Page front = photobook.PageBase.SingleOrDefault(x => x.Type == PageType.Front);

					// A non-null CoverDesign selects the cover-image path. A null CoverDesign
					// selects splitting the Front page into left, right and spine regions.
					bool isBasicProduct = photobook.CoverDesign != null;
					if (isBasicProduct) 	// ベーシック版
					{
						// The Front page itself is inserted at index 0 as a single Middle-typed
						// entry. The cover pair inserted below then lands in front of it.
						if (front != null)
						{
							// 表紙の表カバー部分
							ClipRect cr = GetClipedPaperRect(photobook, front, photobook.SizeInfo.PreviewImageScale);

							var pi = new PageInfo();
							pi.Type = ControlPageType.Middle;
							pi.SpreadPage = false;
							pi.Width = cr.Both.Width;
							pi.Height = cr.Both.Height;

							//表カバーのプレビュー情報
							PreviewInfo preview = front.PreviewInfo.Single(x => x.OutputRegion == OutputRegion.Both);
							pi.FileName = preview.FileName;

							list.Insert(0, pi);
						}

						//表紙と裏表紙
						PageInfo frontCoverPageInfo = new PageInfo();
						PageInfo backCoverPageInfo = new PageInfo();
						// A false result here is turned into a Template error, which the outer
						// catch rewraps with its own message.
						if (!CreatePreviewCoverPageInfoList(photobook, ref frontCoverPageInfo, ref backCoverPageInfo, productData))
						{
							throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, "Failed to create cover PageInfo.");
						}
						// Example: pages [Title, Middle, Middle, Colophon] give the final order
						// [front cover, Front page, Title, Middle, Middle, Colophon, back cover].
						list.Insert(0, frontCoverPageInfo);
						list.Add(backCoverPageInfo);
					}
					else // 文庫版
					{
						// 表紙（プレビュー生成時のみ使用する情報）
						ClipRect cr = GetClipedPaperRect(photobook, front, photobook.SizeInfo.PreviewImageScale);
						PageInfo frontCoverPageInfo = new PageInfo();
						frontCoverPageInfo.Type = ControlPageType.FrontLeft;
						frontCoverPageInfo.SpreadPage = false;
						frontCoverPageInfo.Width = cr.RightSide.Width;							// 右の幅
						frontCoverPageInfo.Height = cr.RightSide.Height;						// 上（右左同じ）の高さ

						// 裏表紙（プレビュー生成時のみ使用する情報）
						PageInfo backCoverPageInfo = new PageInfo();
						backCoverPageInfo.Type = ControlPageType.Back;
						backCoverPageInfo.SpreadPage = false;
						backCoverPageInfo.Width = cr.LeftSide.Width;							// 左の幅
						backCoverPageInfo.Height = cr.LeftSide.Height;							// 上（左右同じ）の高さ

						// ファイル名セット（左右で別ファイル）
						PreviewInfo frontCoverPreview = front.PreviewInfo.Single(x => x.OutputRegion == OutputRegion.LeftSide);
						backCoverPageInfo.FileName = frontCoverPreview.FileName;
						PreviewInfo backCoverPreview = front.PreviewInfo.Single(x => x.OutputRegion == OutputRegion.RightSide);
						frontCoverPageInfo.FileName = backCoverPreview.FileName;

						// リストに追加
						list.Insert(0, frontCoverPageInfo);
						// As in the other branch, the front cover comes first in the list and the
						// back cover last.
						list.Add(backCoverPageInfo);

						// 背表紙 見開き単位で分割
						PreviewInfo backPreview = front.PreviewInfo.SingleOrDefault(x => x.OutputRegion == OutputRegion.Spine);
						// The spine width is the gap between the two halves. For example,
						// LeftSide.Right = 500 and RightSide.Left = 530 give a width of 30. The
						// value is stored on the Front page's Spine entry for
						// CreatePreviewSpinePageInfoList to read.
						if (backPreview != null)
						{
							backPreview.Width = cr.RightSide.Left - cr.LeftSide.Right;
							backPreview.Height = cr.LeftSide.Height;
						}
					}
				}
				else // ページ単位での差し替え
				{
					// In per-page mode, only the Front page entry is added, and only when
					// CoverDesign is set. Without CoverDesign, no cover entries are added.
					bool isBasicProduct = photobook.CoverDesign != null;
					if(isBasicProduct) 	// ベーシック版
					{
						Page front = photobook.PageBase.SingleOrDefault(x => x.Type == PageType.Front);

						if (front != null)
						{
							// 表紙のプレビュー情報
							ClipRect cr = GetClipedPaperRect(photobook, front, photobook.SizeInfo.PreviewImageScale);

							var pi = new PageInfo();
							pi.Type = ControlPageType.Middle;
							pi.SpreadPage = false;
							pi.Width = cr.Both.Width;
							pi.Height = cr.Both.Height;

							PreviewInfo preview = front.PreviewInfo.Single(x => x.OutputRegion == OutputRegion.Both);
							pi.FileName = preview.FileName;

							list.Insert(0, pi);
						}
					}
				}
			}
			catch (ServiceAppException ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				// The rewrapped exception keeps the original level, code and inner exception, but
				// gets its own message.
				throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "Failed to create setting list.", ex);
			}
			catch (ThreadAbortException)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.WARN, " ** abort thread ** ");
				throw;
			}
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodEnd);
			}
			return true;
		}

		/// <summary>
		/// 裏表紙プレビュー情報作成処理
		/// </summary>
		/// <param name="photoBook">フォトブック情報</param>
		/// <param name="pageInfoList">ページ情報</param>
		/// <returns></returns>
		public bool CreatePreviewBackPageInfoList(PhotoBook photoBook, ref List<PageInfo> pageInfoList, ProductData productData)
		{
			try
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodStart);

				// Null arguments throw an Argument error, which the catch below rewraps with its
				// own message.
				if (pageInfoList == null ||
					photoBook == null ||
					productData == null)
				{
					throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "Argument is null.");
				}

				// Double-sided printing returns false with nothing added. Otherwise three entries
				// are appended in a fixed order: FrontLeft, Middle, Back. All images go to the
				// `_previewSpoolPath` field; this method does not create that folder itself.
				if (productData.PrintSide == PrintSide.Both)
				{
					return false;
				}

				//裏表紙プレビュー画像用
				var frontBackCover = new PageInfo();
				frontBackCover.Type = ControlPageType.FrontLeft;
				frontBackCover.SpreadPage = false;

				// CopyCoverImageToSpool fills in Width, Height and FileName from the image it
				// re-saves.
				CopyCoverImageToSpool(photoBook.CoverPreview.FrontCoverBackImagePath, _previewSpoolPath,
									  ref frontBackCover);
				pageInfoList.Add(frontBackCover);

				//背表紙プレビュー画像用
				var pageInfo = new PageInfo();
				pageInfo.Type = ControlPageType.Middle;
				pageInfo.SpreadPage = false;

				CopyCoverImageToSpool(photoBook.Design.MiddleBackPageImageFilePath, _previewSpoolPath, ref pageInfo);
				pageInfoList.Add(pageInfo);

				//表紙プレビュー画像用
				var backBackCover = new PageInfo();
				backBackCover.Type = ControlPageType.Back;
				backBackCover.SpreadPage = false;

				CopyCoverImageToSpool(photoBook.CoverPreview.BackCoverBackImagePath, _previewSpoolPath, ref backBackCover);
				pageInfoList.Add(backBackCover);
			}
			catch (ServiceAppException ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "Failed to create page info list.", ex);
			}
			catch (ThreadAbortException)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.WARN, " ** abort thread ** ");
				throw;
			}
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodEnd);
			}
			return true;
		}

		/// <summary>
		/// 背表紙プレビュー情報リスト作成処理
		/// </summary>
		/// <param name="photoBook">フォトブック情報</param>
		/// <param name="spineInfo">背表紙ページ情報</param>
		/// <returns>リスト</returns>
		public bool CreatePreviewSpinePageInfoList(PhotoBook photoBook, ref PageInfo spineInfo, ProductData productData)
		{
			try
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodStart);

				// ベーシック版の場合は背表紙情報なしのページ情報を使用する
				if (photoBook.CoverDesign != null)
				{
					// With CoverDesign, Spine == 1 produces a placeholder spine entry with an
					// empty file name and zero size. Any other value returns false and leaves
					// spineInfo unchanged.
					if (photoBook.CoverDesign.Spine == 1)
					{
						spineInfo.FileName = "";
						spineInfo.Width = 0;
						spineInfo.Height = 0;
						spineInfo.Type = ControlPageType.Spine;
						spineInfo.SpreadPage = false;

						return true;
					}
					return false;
				}

				// Single throws unless exactly one Front page exists. The exception is wrapped by
				// the general catch.
				var frontPage =
					photoBook.PageBase.Single(x => x.Type == PageType.Front);
				PreviewInfo backPreview =
					frontPage.PreviewInfo.SingleOrDefault(x => x.OutputRegion == OutputRegion.Spine);
				// The size read here was written by CreatePreviewPageInfoList's split-cover
				// branch. SpreadPage is not set on this path, so it keeps whatever the caller gave
				// it.
				if (backPreview != null)
				{
					spineInfo.FileName = backPreview.FileName;
					spineInfo.Width = backPreview.Width;
					spineInfo.Height = backPreview.Height;
					spineInfo.Type = ControlPageType.Spine;

					return true;
				}
				return false;
			}
			catch (ServiceAppException ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "Failed to create page info list.", ex);
			}
			catch (ThreadAbortException)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.WARN, " ** abort thread ** ");
				throw;
			}
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodEnd);
			}
		}

		/// <summary>
		/// 表紙プレビュー情報の作成
		/// </summary>
		/// <param name="photoBook">フォトブック情報</param>
		/// <param name="frontCover">表</param>
		/// <param name="backCover">裏</param>
		/// <returns>成否</returns>
		public bool CreatePreviewCoverPageInfoList(PhotoBook photoBook, ref PageInfo frontCover, ref PageInfo backCover, ProductData productData)
		{
			try
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodStart);

				// Null arguments return false instead of throwing, unlike
				// CreatePreviewBackPageInfoList.
				if (photoBook == null ||
					productData == null)
				{
					return false;
				}

				//保存先のフォルダがなければ作成
				if (!Directory.Exists(_previewSpoolPath))
				{
					// The spool folder is created here because saving into a missing folder would
					// fail in CopyCoverImageToSpool.
					Directory.CreateDirectory(_previewSpoolPath);
				}

				//表紙
				frontCover.Type = ControlPageType.FrontLeft;
				// The front cover's front image fills a FrontLeft entry; the back cover's front
				// image fills a Back entry below. Both are single pages.
				frontCover.SpreadPage = false;
				CopyCoverImageToSpool(photoBook.CoverPreview.FrontCoverFrontImagePath,
									  _previewSpoolPath,
									  ref frontCover);

				//裏表紙
				backCover.Type = ControlPageType.Back;
				backCover.SpreadPage = false;
				CopyCoverImageToSpool(photoBook.CoverPreview.BackCoverFrontImagePath,
									  _previewSpoolPath,
									  ref backCover);
				return true;
			}
			catch (ServiceAppException ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "Failed to create page info list.", ex);
			}
			catch (ThreadAbortException)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.WARN, " ** abort thread ** ");
				throw;
			}
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
			}
			finally
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodEnd);
			}
		}

		/// <summary>
		/// カバー画像をスプールへコピーする。
		/// </summary>
		/// <param name="coverImageFilePath">カバー画像ファイルパス</param>
		/// <param name="spoolPath">スプール先パス</param>
		/// <param name="coverPreviewInfo">カバープレビュー情報</param>
		private void CopyCoverImageToSpool(string coverImageFilePath, string spoolPath, ref PageInfo coverPreviewInfo)
		{
			// The bitmap is disposed in the finally block on every path, which releases the lock
			// Image.FromFile holds on the source file.
			Bitmap bmp = null;
			try
			{
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodStart);
				var templateController = ControllerContainer.Instance().TemplateController;
				var templateList = CommonData.GetInstance().TemplateList;

				string imageFileName = "";

				// A missing source file raises a Template error, which the catch below rewraps
				// with its own message.
				if (!File.Exists(coverImageFilePath))
				{
					string msg = string.Format("File not found. [File: {0}]", coverImageFilePath);
					throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Template, msg);
				}
				bmp = (Bitmap)Image.FromFile(coverImageFilePath);
				// The spool copy keeps the source's file name, so two sources with the same name
				// overwrite each other in the spool. PageInfo gets only the name, not the full
				// path.
				imageFileName = Path.GetFileName(coverImageFilePath);

				coverPreviewInfo.Width = bmp.Width;
				coverPreviewInfo.Height = bmp.Height;
				coverPreviewInfo.FileName = imageFileName;

				string filePath = Path.Combine(spoolPath, imageFileName);

				// Any earlier copy is deleted first. The image is then re-encoded by Bitmap.Save
				// rather than copied byte for byte.
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
				}

				bmp.Save(filePath);
			}
			catch (ServiceAppException ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "Copy cover image to spool.", ex);
			}
			catch (ThreadAbortException)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.WARN, " ** abort thread ** ");
				throw;
			}
			catch (System.Exception ex)
			{
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ex.Message);
				// For unexpected errors, both paths are logged as well, so the failing file can be
				// identified.
				string tmpSt = String.Format("[coverImageFilePath: {0}] [spoolPath: {1}]", coverImageFilePath, spoolPath);
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, tmpSt);
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
			}
			finally
			{
				if (bmp != null)
				{
					bmp.Dispose();
					bmp = null;
				}
				LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.MethodEnd);
			}
		}

		#endregion

		#endregion
	}
}
