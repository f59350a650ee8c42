/*
 * Regenerates previews for pages flagged for composition, gathers image frames and image data from
 * pages, checks whether auto layout can place a set of images, sets the text direction and
 * alignment of the front page's one-point text frame, and clears selection, rating and bitmap
 * state on images. OutputPreviewImageDiff walks PhotoBook.PageBase in order, renders each page
 * whose NeedCompose is set, clears the flag and then releases that page's images.
 * GetImageFrameListInPage is the shared filter (image frames whose ImageData is not null), reused
 * by GetUsingImageListInPage, DeleteUnuseOriginalImage and ResetUserRating4ChangeLayout.
 * ModifyOnePointTextData finds the one-point frame and passes it to
 * ModifyOnePointTextDataByOnePointType. Several methods read the CommonData singleton for the
 * current book, image list, screen settings and order.
 */
namespace ServiceApp.Common.Controller
{
    using Exception = System.Exception;
    using Template = ServiceApp.Common.Data.Template;
    using Page = ServiceApp.Common.Data.Page;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Threading;
	using ServiceApp.Common.Data;
	using ServiceApp.Common.Exception;
	using ServiceApp.Common.Helper;
	using ServiceApplication.ComposeProcess;
	using ServiceApplication.SchemaClasses;
	using ServiceApplication.SchemaClasses.Compose;


	public partial class PhotoBookController
	{
		/// <summary>
		/// 合成が必要なページのプレビュー画像を出力する
		/// </summary>
		public bool OutputPreviewImageDiff(PhotoBook photobook)
		{
			// Same as the two-argument overload called with no excluded page, with entry and exit
			// logging around it.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodIn);
			var retVal = false;
			try
			{
				// A null excludeDisposePage turns into the ulong.MaxValue sentinel, so every
				// recomposed page whose id is not that value has its images deleted.
				retVal = OutputPreviewImageDiff(photobook, null);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodOut);
			}
			return retVal;
		}

		/// <summary>
		/// OutputPreviewImageDiffのオーバーロードメソッド(template切り替わりで削除されるユーザー画像はPNG化を行わない為)
		/// </summary>
		public bool OutputPreviewImageDiff(PhotoBook photobook, Page excludeDisposePage)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodIn);
			try
			{
				// A null book is the one failure reported by returning false; every other failure
				// is raised as a ServiceAppException.
				if (photobook == null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, "Invalid argument.");
					return false;
				}

				// ulong.MaxValue stands for "no page excluded", which lets the id comparison below
				// stay a single equality test.
				var iExcludePageId = (excludeDisposePage != null) ? excludeDisposePage.PageInstanceId : ulong.MaxValue;

				foreach (var page in photobook.PageBase)
				{
					// Only flagged pages are rendered. For example, with three pages where only
					// the second has NeedCompose set, one preview is written and only that page is
					// considered for image deletion.
					if (page.NeedCompose)
					{
						OutputPreviewImage(photobook, page, _previewSpoolPath, true, true);
						// The flag is cleared only after OutputPreviewImage returns. If rendering
						// throws, the flag stays set, the loop stops, and a later call tries that
						// page again.
						page.NeedCompose = false;
						if(iExcludePageId != page.PageInstanceId)
						{
							// The excluded page keeps its images because the template switch is
							// about to discard them. Any other recomposed page has them deleted
							// right after its preview is output.
							ControllerContainer.Instance().PhotoBookController.DeletePageImages(page);							
						}
					}
				}
			}
			catch (Common.Exception.ServiceAppException ex)
			{
				// A ServiceAppException keeps its error level and code and gets a method-specific
				// message. The next catch turns any other exception into Fatal/System.
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
				throw new ServiceAppException(ex.ErrorLevel, ex.ErrorCode, "Failed to OutputPreviewImageDiff.", ex);
			}
			catch (Exception ex)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, ex.Message, ex);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodOut);
			}
			// True means every flagged page was rendered and cleared.
			return true;
		}

		/// <summary>
		/// ミドルページ内の画像リストを作る
		/// </summary>
		public static List<ImageData> GetImageListInMiddlePage(PhotoBook book)
		{
			// Collects image data from Middle pages only, in page order and then frame order. An
			// image that sits in two frames appears twice. An empty list comes back when no Middle
			// page holds an image.
			List<ImageData> imagelist = new List<ImageData>();
			List<Page> pages = book.PageBase;
			foreach (Page page in pages)
			{
				if (page.Type == PageType.Middle)
				{
					foreach (Frame img in page.FrameList)
					{
						if (img.Type == FrameType.Image && img.ImageData != null)
						{
							// Each entry is the result of ImageData.Clone, not the frame's own
							// object, unlike GetUsingImageListInPage.
							ImageData data = (ImageData) img.ImageData.Clone();
							imagelist.Add(data);
						}
					}
				}
			}
			return imagelist;
		}

		/// <summary>
		/// Pageに含まれた画像のFrame一覧を取得
		/// </summary>
		public static List<Frame> GetImageFrameListInPage(Page page)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodIn);
			try
			{
				// Returns the page's own Frame objects in their original order, keeping only image
				// frames that have ImageData. A page with no such frame gives an empty list, never
				// null.
				return (from x in page.FrameList
					where x.Type == FrameType.Image && x.ImageData != null
					select x).ToList<Frame>();
			}
			finally {
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodOut);
			}
		}

		/// <summary>
		/// Pageに含まれた画像一覧を取得
		/// </summary>
		public static List<ImageData> GetUsingImageListInPage(Page page)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodIn);
            try {
				// Thanks to the filter above, no element is null. The elements are the frames'
				// ImageData instances themselves, not clones.
				return GetImageFrameListInPage(page).ConvertAll<ImageData>(f => f.ImageData);
			}
			finally {
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodOut);
			}
		}

		/// <summary>
		/// 表紙生成
		/// </summary>
		private bool ComposeTileImage(
			ref List<string> imagePathList,
			BookInformation titleBookInfo,
			bool haveMutexOwnership)
		{
			// When the caller holds the 3D preview mutex, it is released for the duration of
			// ComposeBook and taken back in the finally block. The caller therefore holds it again
			// on every exit path, including the false return and the rethrow.
			Mutex mtx = null;
			try
			{
				if (haveMutexOwnership)
				{
					mtx = ControllerContainer.Instance().ImageController.Mutex43DPreview;
				}
				try
				{
					if (mtx != null)
					{
						mtx.ReleaseMutex();
					}
				}
				catch (AbandonedMutexException)
				{
					// 握ってたMutexが放棄されたので何もしなくて結構です(握ってたjobが強制終了させられた)。
				}
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, "<MEASURE>ComposeBook START");
				// The path list is passed by ref, so the caller sees whatever list the engine
				// leaves in it, which may be a replaced instance.
				this.composeEng.ComposeBook(titleBookInfo, ref imagePathList);
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, "<MEASURE>ComposeBook END");
				// A null or empty result after composition counts as failure and returns false
				// rather than throwing.
				if (imagePathList == null || imagePathList.Count == 0)
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				string message = "Failed to read ComposeTileImage";
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
				// Any exception, including one raised during mutex release, is logged with its
				// full text and wrapped as Fatal/System.
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
			}
			finally
			{
				if (mtx != null)
				{
					// WaitOne blocks until this thread owns the mutex again. The finally block
					// therefore may wait on other holders before returning or rethrowing.
					mtx.WaitOne();
				}

				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodOut);
			}
			return true;
		}

		/// <summary>
		/// Carries text frames and user-placed stamps from srcPage onto distPage. Text frames on
		/// distPage that AddTextFrameList leaves in the list stay there, and frames it adds are
		/// appended afterwards.
		/// </summary>
		private void InheritCommentAndStamp(PhotoBook photobook, Page srcPage, Page distPage)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodIn);
			try
			{
				List<Frame> newFrameList = distPage.FrameList;
				List<Frame> fromFrameList = srcPage.FrameList;
				// The queues keep srcPage's frame order, so frames are handed out in that order.
				// srcComment is a subset of srcText, built from it. Every text frame of srcPage
				// must have TextData, or building srcComment throws.
				Queue<Frame> srcText = new Queue<Frame>(fromFrameList.Where(x => x.Type == FrameType.Text).ToList());
				Queue<Frame> srcComment = new Queue<Frame>(srcText.Where(x => x.TextData.Type == TextType.Comment).ToList());
				List<Frame> distText = newFrameList.Where(x => x.Type == FrameType.Text).ToList();
				// distText is passed by ref, so the loop below works on whatever list
				// AddTextFrameList leaves behind.
				AddTextFrameList(ref distText, srcText, srcComment, photobook, distPage);

				foreach (Frame frame in distText)
				{
					// Frames already on distPage are skipped, so a text frame that was reused is
					// not added a second time.
					if (!distPage.FrameList.Contains(frame))
					{
						distPage.FrameList.Add(frame);
					}
				}

				// スタンプ
				{
					// Default stamp frames and stamps without StampData are left behind. Only the
					// user's own stamps are offered to the destination page's frame list.
					List<Frame> srcStampList = fromFrameList.Where(frame => frame.Type == FrameType.Stamp && !frame.IsDefaultStampFrame && frame.StampData != null).ToList();

					AddStampFrameList(distPage.FrameList, srcStampList);
				}
			}
			finally {
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodOut);
			}
		}

		/// <summary>
		/// 自動レイアウトによる仕上がり検査処理
		/// </summary>
		/// <param name="imageList">アップロードされた写真の一覧 <b>（ 非NULL ）</b></param>
		/// <param name="photobook">フォトブック内の状態を持つ変数 <b>（ 非NULL ）</b></param>
		/// <param name="selectedTemplate">選択されたテンプレート <b>（ 非NULL ）</b></param>
		/// <param name="pageCount">
		/// 自動レイアウトのページカウント数 <b>（ 0.以上 ）</b>
		/// <para>表紙・裏表紙を含まないMiddleページのみを指すページ数</para>
		/// <para>参照：CommonData.SelectedConfigCategory.MinAutoLayoutImageCountPerPage</para>
		/// <para>参照：CommonData.SelectedConfigCategory.MaxAutoLayoutImageCountPerPage</para>
		/// </param>
		public bool CheckLayoutPossibility(
			List<ImageData> imageList,
			PhotoBook photobook,
			Template selectedTemplate,
			int pageCount,
			OrderInfo orderInfo,
			bool isYamode)
		{
			// Gathers resolution, the auto-layout folder, the per-page image count limits and the
			// personalization and long-term flags, then delegates the decision to
			// ImageHelper.CheckLayoutPossibility. selectedTemplate is dereferenced without a check
			// and must not be null. pageCount is cast to uint and must be zero or more.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodIn);
			try
			{
				if (photobook == null)
				{
					var message = $"Param is null. [{nameof(photobook)}]";
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
					// This ArgumentException is caught by the general handler below and leaves the
					// method as a Fatal/System ServiceAppException.
					throw new ArgumentException(message);
				}
				if (imageList == null)
				{
					var message = $"Param is null. [{nameof(imageList)}]";
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, message);
					throw new ArgumentException(message);
				}

				// The resolution comes from the product data of the loaded template list, not from
				// the selected template.
				var resolution = (uint) this._templateList.ProductData.Resolution;
				var layoutFolderPath = selectedTemplate.AutoLayoutFolderPath;
				var category = CommonData.GetInstance().SelectedConfigCategory;
				var minAutoLayoutImageCountPerPage = (uint) category.MinAutoLayoutImageCountPerPage;
				var maxAutoLayoutImageCountPerPage = (uint) category.MaxAutoLayoutImageCountPerPage;

				var isPersonalized = CommonData.GetInstance().ScreenData.EnablePersonalizedLayout;
				var startYmd = CommonData.GetInstance().ScreenData.StartYMD; // 開始日
				var endYmd = CommonData.GetInstance().ScreenData.EndYMD; // 終了日
				// The long-term flag is false when either screen date is unset. See IsLongTerm.
				var isLongTerm = IsLongTerm(startYmd, endYmd);

				return ImageHelper.CheckLayoutPossibility(imageList, (uint) pageCount, resolution, (string) layoutFolderPath,
					isYamode, minAutoLayoutImageCountPerPage, maxAutoLayoutImageCountPerPage, isPersonalized, isLongTerm);
			}
			catch (ServiceAppException)
			{
				// ServiceAppExceptions pass through unchanged, so their level and code reach the
				// caller.
				throw;
			}
			catch (Exception ex)
			{
				var message = "Failed to CheckLayoutPossibility.";
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.Message);
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.System, message, ex);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodOut);
			}
		}

		/// <summary>
		/// 半透明の白を描画する
		/// </summary>
		private void DrawTransparentBack(
			Graphics g,
			Rectangle drawFrameRect)
		{
			// An alpha of 127 out of 255 gives roughly half-opaque white over the rectangle. The
			// brush is disposed when the fill finishes.
			using (var solidBrush = new SolidBrush(Color.FromArgb(127, 255, 255, 255)))
			{
				g.FillRectangle(solidBrush, drawFrameRect);
			}
		}

		/// <summary>
		/// ワンポイントタイプによるワンポイントのテキストデータの変更
		/// </summary>
		/// <param name="onePointFrame">ワンポイント画像</param>
		/// <param name="onePointType">ワンポイントタイプ</param>
		public void ModifyOnePointTextDataByOnePointType(
			Frame onePointFrame,
			OnePointType onePointType)
		{
			// Checks that the frame is a one-point design text frame with EditData and Format,
			// then applies the horizontal or vertical preset chosen by the one-point type. Each
			// check failure is a Fatal/Argument ServiceAppException.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodIn);

			try
			{
			if (onePointFrame == null)
			{
				throw new ServiceAppException(
					Errorlevel.Fatal,
					ErrorCode.Argument,
					"onePointFrame is null.");
			}
			if (onePointFrame.Type != FrameType.Text)
			{
				throw new ServiceAppException(
					Errorlevel.Fatal,
					ErrorCode.Argument,
					$"{nameof(onePointFrame)}.{nameof(onePointFrame.Type)} is {onePointFrame.Type.ToString()}.");
			}
			if (onePointFrame.TextData == null)
			{
				throw new ServiceAppException(
					Errorlevel.Fatal,
					ErrorCode.Argument,
					$"{nameof(onePointFrame)}.{nameof(onePointFrame.TextData)} is null.");
			}
			if (onePointFrame.TextData.Type != TextType.OnePointDesign)
			{
				throw new ServiceAppException(
					Errorlevel.Fatal,
					ErrorCode.Argument,
					$"{nameof(onePointFrame)}.{nameof(onePointFrame.TextData)}.{nameof(onePointFrame.TextData.Type)} is {onePointFrame.TextData.Type}.");
			}
			if (onePointFrame.TextData.EditData == null)
			{
				throw new ServiceAppException(
					Errorlevel.Fatal,
					ErrorCode.Argument,
					$"{nameof(onePointFrame)}.{nameof(onePointFrame.TextData)}.{nameof(onePointFrame.TextData.EditData)} is null.");
			}
			if (onePointFrame.TextData.EditData.Format == null)
			{
				throw new ServiceAppException(
					Errorlevel.Fatal,
					ErrorCode.Argument,
					$"{nameof(onePointFrame)}.{nameof(onePointFrame.TextData)}.{nameof(onePointFrame.TextData.EditData)}.{nameof(onePointFrame.TextData.EditData.Format)} is null.");
			}

			// Each setter logs only when the value really changes, but it always assigns, so
			// calling it with the current value is harmless.
			Action<TextDirection> SetDirection = (textDirection) =>
			{
				if (onePointFrame.TextData.Direction != (int) textDirection)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, $"{nameof(onePointFrame)}.{nameof(onePointFrame.TextData)}.{nameof(onePointFrame.TextData.Direction)} changed ({onePointFrame.TextData.Direction.ToString()}) ---> ({((int) textDirection).ToString()})");
				}
				onePointFrame.TextData.Direction = (int) textDirection;
			};
			Action<StringAlignment> SetAlignment = (alignment) =>
			{
				if (onePointFrame.TextData.EditData.Format.Alignment != alignment)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, $"{nameof(onePointFrame)}.{nameof(onePointFrame.TextData)}.{nameof(onePointFrame.TextData.EditData)}.{nameof(onePointFrame.TextData.EditData.Format)}.{nameof(onePointFrame.TextData.EditData.Format.Alignment)} changed ({onePointFrame.TextData.EditData.Format.Alignment.ToString()}) ---> ({alignment.ToString()})");
				}
				onePointFrame.TextData.EditData.Format.Alignment = alignment;
			};
			Action<StringAlignment> SetLineAlignment = (lineAlignment) =>
			{
				if (onePointFrame.TextData.EditData.Format.LineAlignment != lineAlignment)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, $"{nameof(onePointFrame)}.{nameof(onePointFrame.TextData)}.{nameof(onePointFrame.TextData.EditData)}.{nameof(onePointFrame.TextData.EditData.Format)}.{nameof(onePointFrame.TextData.EditData.Format.LineAlignment)} changed ({onePointFrame.TextData.EditData.Format.LineAlignment.ToString()}) ---> ({lineAlignment.ToString()})");
				}
				onePointFrame.TextData.EditData.Format.LineAlignment = lineAlignment;
			};
			// Horizontal preset: clears the vertical flag, centers text across the frame and
			// anchors lines at the near edge.
			var HoriTextSetting = new Action(() =>
			{
				SetDirection(TextDirection.FrowHorizontal_CharaHorizontal);
				if ((onePointFrame.TextData.EditData.Format.FormatFlags & StringFormatFlags.DirectionVertical) != 0)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, $"{nameof(onePointFrame)}.{nameof(onePointFrame.TextData)}.{nameof(onePointFrame.TextData.EditData)}.{nameof(onePointFrame.TextData.EditData.Format)}.{nameof(onePointFrame.TextData.EditData.Format.FormatFlags)}({onePointFrame.TextData.EditData.Format.FormatFlags.ToString()}) remove DirectionVertical");
				}
				// Clearing with an inverted mask removes only DirectionVertical. For example,
				// DirectionVertical plus NoWrap leaves just NoWrap, and a value without the flag
				// is unchanged.
				onePointFrame.TextData.EditData.Format.FormatFlags &= ~(StringFormatFlags.DirectionVertical);

				SetAlignment(StringAlignment.Center);
				SetLineAlignment(StringAlignment.Near);
			});
			// Vertical preset: sets DirectionVertical and swaps the two alignments, Near along the
			// line and Center across lines. In vertical GDI+ text these alignments act on the
			// opposite axes from the horizontal preset.
			Action VertTextSetting = new Action(() =>
			{
				SetDirection(TextDirection.FrowVirtical_CharaSystemVirtical);
				if ((onePointFrame.TextData.EditData.Format.FormatFlags & StringFormatFlags.DirectionVertical) == 0)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, $"{nameof(onePointFrame)}.{nameof(onePointFrame.TextData)}.{nameof(onePointFrame.TextData.EditData)}.{nameof(onePointFrame.TextData.EditData.Format)}.{nameof(onePointFrame.TextData.EditData.Format.FormatFlags)}({onePointFrame.TextData.EditData.Format.FormatFlags.ToString()}) add DirectionVertical");
				}
				// OR-ing the flag is idempotent, so running the preset on a frame that is already
				// vertical changes nothing.
				onePointFrame.TextData.EditData.Format.FormatFlags |= StringFormatFlags.DirectionVertical;

				SetAlignment(StringAlignment.Near);
				SetLineAlignment(StringAlignment.Center);
			});

			Action<string> showOnePointFrameFormat = (prefix) =>
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, prefix + $"{nameof(onePointFrame)}.{nameof(onePointFrame.TextData)}.{nameof(onePointFrame.TextData.Direction)} --> ({onePointFrame.TextData.Direction.ToString()})");
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, prefix + $"{nameof(onePointFrame)}.{nameof(onePointFrame.TextData)}.{nameof(onePointFrame.TextData.EditData)}.{nameof(onePointFrame.TextData.EditData.Format)}.{nameof(onePointFrame.TextData.EditData.Format.Alignment)} --> ({onePointFrame.TextData.EditData.Format.Alignment.ToString()})");
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, prefix + $"{nameof(onePointFrame)}.{nameof(onePointFrame.TextData)}.{nameof(onePointFrame.TextData.EditData)}.{nameof(onePointFrame.TextData.EditData.Format)}.{nameof(onePointFrame.TextData.EditData.Format.LineAlignment)} --> ({onePointFrame.TextData.EditData.Format.LineAlignment.ToString()})");
			};

				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, $"{nameof(onePointType)} --> ({onePointType.ToString()})");
				// The frame's direction and alignments are logged before and after the switch so
				// that the effect of the chosen preset can be traced.
				showOnePointFrameFormat("Before : ");


				// Shorter formats and None use horizontal text. The four-digit year formats and
				// InitialState use vertical text. Any other enum value throws before any field is
				// changed.
				switch (onePointType)
				{
					case OnePointType.Period_YY:       // .YY
					case OnePointType.Period_YY2YY:    // .YY2YY
					case OnePointType.Number_DOT:      // No.00
					case OnePointType.Number_BEAR:     // BEAR No.00
					case OnePointType.Number_POT:      // 鉢No.00
					case OnePointType.None:            // 入力しない
						HoriTextSetting();
						break;

					case OnePointType.Period_YYYY:     // .YYYY
					case OnePointType.Period_YYYY2YYYY:// .YYYY2YYYY
					case OnePointType.InitialState:    // ご購入「初期状態 」
						VertTextSetting();
						break;

					default:
						throw new ServiceAppException(
							Errorlevel.Fatal,
							ErrorCode.Argument,
							$"{nameof(onePointType)}({onePointType.ToString()}) is invalid value.");
				}

				showOnePointFrameFormat("After : ");
			}
			finally {
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodOut);
			}
		}
		/// <summary>
		/// 購入内容ページにおいて、ワンポイント画像のテキスト向き、データを入力に応じて変更する
		/// </summary>
		public void ModifyOnePointTextData(PhotoBook photoBook)
		{
			// Finds the single one-point design text frame on the front page and reapplies its
			// layout from the OnePointType stored in its EditOnePointData. A missing front page,
			// frame or one-point data is skipped with a debug log and is not an error.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodIn);
			try
			{
				if (photoBook == null)
				{
					throw new ServiceAppException(
						Errorlevel.Fatal,
						ErrorCode.Argument,
						$"{nameof(photoBook)} is null.");
				}
				if (photoBook.PageBase == null)
				{
					throw new ServiceAppException(
						Errorlevel.Fatal,
						ErrorCode.Argument,
						$"{nameof(photoBook)}.{nameof(photoBook.PageBase)} is null.");
				}

				// SingleOrDefault throws InvalidOperationException if the book has more than one
				// Front page. Nothing here catches it, so it reaches the caller unwrapped.
				Page frontPage = photoBook.PageBase.SingleOrDefault(p => p.Type == PageType.Front);
				if (frontPage == null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, "Skip ModifyOnePoint. Front page is not found.");
					return;
				}

				List<Frame> frontPageOnePointFrameList = frontPage.FrameList.FindAll((Frame f) => f.Type == FrameType.Text);
				// TextData is checked here because text frames are selected by frame type alone. A
				// second one-point frame on the page would throw, as with the front page lookup.
				Frame onePointFrame = frontPageOnePointFrameList.SingleOrDefault((Frame f) => f.TextData != null && f.TextData.Type == TextType.OnePointDesign);
				if (onePointFrame == null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, "Skip ModifyOnePoint. OnePointFrame is not found.");
					return;
				}
				// EditData of any other type gives null through the as cast, so the frame is left
				// untouched.
				EditOnePointData EditData = onePointFrame.TextData.EditData as EditOnePointData;
				if (EditData == null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, "Skip ModifyOnePoint. OnePointData is null.");
					return;
				}

				this.ModifyOnePointTextDataByOnePointType(onePointFrame, EditData.OnePointType);
			}
			finally {
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodOut);
			}
		}

		/// <summary>
		/// ImageDataを選択されていない状態に戻す
		/// </summary>
		public static void DeselectImageData(ImageData imageData)
		{
			// A null image is a Fatal/Parameter error, unlike the Argument code used elsewhere in
			// this class.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodIn);
			try
			{
				if (imageData == null)
				{
					throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Parameter, "imageData is null");
				}
				imageData.IsSelected = false;
				if (imageData.EditData != null)
				{
					imageData.EditData.ImageRotation = 0.0;
					imageData.EditData.ImageRotationInTrim = 0.0;
				}
				// The display and animation images are disposed and set to null so that later code
				// finds no disposed object. The Original image is kept and is released by
				// DeleteUnuseOriginalImage.
				if (imageData.EditImage != null && imageData.EditImage.Disp != null)
				{
					imageData.EditImage.Disp.Dispose();
					imageData.EditImage.Disp = null;
				}
				if (imageData.EditImage != null && imageData.EditImage.Anim != null)
				{
					imageData.EditImage.Anim.Dispose();
					imageData.EditImage.Anim = null;
				}
				// The rating is set to 0 and the remembered frame size to Size.Empty, so the image
				// carries none of its former placement.
				ResetUserRating(imageData);
				imageData.LatestFrameSize = Size.Empty;
			}
			finally {
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodOut);
			}
		}

		/// <summary>
		/// 使用していない元画像を削除する
		/// </summary>
		public static void DeleteUnuseOriginalImage()
		{
			// Disposes the Original bitmap of each listed image that no Middle page uses. Any
			// missing piece of CommonData, or an empty list, ends the method quietly.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodIn);
			try
			{
				CommonData commonData = CommonData.GetInstance();
				if (commonData == null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "Skip DeleteUnuseOriginalImage. commonData is null.");
					return;
				}
				if (commonData.PhotoBook == null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "Skip DeleteUnuseOriginalImage. commonData.PhotoBook is null.");
					return;
				}
				if (commonData.PhotoBook.PageBase == null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "Skip DeleteUnuseOriginalImage. commonData.PhotoBook.PageBase is null.");
					return;
				}
				if (commonData.ImageDataList == null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "Skip DeleteUnuseOriginalImage. commonData.ImageDataList is null.");
					return;
				}
				List<ImageData> imageList = commonData.ImageDataList.List;
				if (imageList == null)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "Skip DeleteUnuseOriginalImage. imageList is null.");
					return;
				}
				if (imageList.Count == 0)
				{
					NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, "Skip DeleteUnuseOriginalImage. imageList is empty.");
					return;
				}

				var pageImageList = new List<ImageData>();
				// Only Middle pages are gathered, so an image placed only on a Front or other page
				// type counts as unused here.
				commonData.PhotoBook.PageBase.FindAll(p => p.Type == PageType.Middle).ForEach(p => pageImageList.AddRange(GetUsingImageListInPage(p)));

				foreach (var item in imageList)
				{
					// Images are matched by ImageID. For example, with list A, B, C and Middle
					// pages using A and C, only B's Original is disposed and set to null.
					if (!pageImageList.Exists(i => i.ImageID() == item.ImageID()))
					{
						if (item.EditImage!=null && item.EditImage.Original!=null)
						{
							item.EditImage.Original.Dispose();
							item.EditImage.Original = null;
						}
					}
				}
			}
			finally {
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodOut);
			}
		}

		/// <summary>
		/// ユーザーのベストショット情報を更新処理（枠の種類に応じて）
		/// </summary>
		/// <param name="frame">フレーム情報の参照 <b>（非NULL）</b></param>
		/// <param name="imageData">画像情報 <b>（非NULL）</b></param>
		public static void UpdateUserRating(Frame frame, ImageData imageData)
		{
			// Both arguments must be non-null, or a Fatal/Argument ServiceAppException is thrown.
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodIn);
			try
			{
				if (frame == null)
				{
					throw new ServiceAppException(
						Errorlevel.Fatal,
						ErrorCode.Argument,
						$"{nameof(frame)} is null.");
				}

				if (imageData == null)
				{
					throw new ServiceAppException(
						Errorlevel.Fatal,
						ErrorCode.Argument,
						$"{nameof(imageData)} is null.");
				}

				// Only a level 1 frame marks the image as a best shot with rating 100. Any other
				// level, for example 2, resets it to 0.
				if (frame.Level == 1)
				{
					imageData.UserRating = 100;
				}
				else
				{
					ResetUserRating(imageData);
				}
			}
			finally {
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Info, NorsaVex.Interfaces.LogMessage.MethodOut);
			}
		}

		/// <summary>
		/// レイアウト変更後のページの画像のユーザー評価値を枠の深さに合わせて更新する
		/// </summary>
		public static void ResetUserRating4ChangeLayout(Page page)
		{
			// Every frame returned here has ImageData, so each call to UpdateUserRating gets a
			// non-null image. Pages without image frames are left as they are.
			foreach (Frame frame in GetImageFrameListInPage(page))
			{
				UpdateUserRating(frame, frame.ImageData);
			}
		}

		/// <summary>
		/// 人物を設定し直して、指定ページ数で始めから自動割り当てし直す
		/// （レイアウト最適化の設定は AutoLayout が ScreenData から読む）
		/// </summary>
		public bool ReAutoLayout(PhotoBook photobook, List<ImageData> imageList, int pageCount, Template selectedTemplate,
			bool isYamode, bool enablePersonalizedLayout, List<ServiceApp.Common.Data.Person> personList)
		{
			// Persons are assigned to the images before layout, so AutoLayout sees the new
			// assignment. The current order comes from CommonData, not from a parameter.
			ImageHelper.SetPersons(personList, imageList);
			return AutoLayout(imageList, photobook, selectedTemplate, pageCount, false, CommonData.GetInstance().OrderInfo, isYamode);
		}

		/// <summary>
		/// ユーザー評価値をリセットする
		/// </summary>
		private static void ResetUserRating(ImageData imageData)
		{
			imageData.UserRating = 0;
		}

		/// <summary>
		/// 期間が長期（4ヶ月以上）か判定する。開始日・終了日のどちらかが未設定なら長期ではない
		/// </summary>
		public static bool IsLongTerm(DateTime? startYmd, DateTime? endYmd)
		{
			// The end date counts as long term when it is on or after the start plus
			// LONG_TERM_MONTHS, so an end exactly that many months later qualifies and one day
			// earlier does not. AddMonths clamps to the month's last day, for example when adding
			// one month to the 31st.
			return startYmd.HasValue && endYmd.HasValue && endYmd.Value >= startYmd.Value.AddMonths(LONG_TERM_MONTHS);
		}

		/// <summary>
		/// ページ内の指定IDの画像フレームにフレームの深さを設定する
		/// </summary>
		private void SetFrameLevel(Page page, int frameId, int level)
		{
			// Every image frame with that Id gets the level. An Id that matches nothing changes
			// nothing. The level is what UpdateUserRating later reads.
			foreach (Frame frame in page.FrameList.Where(x => x.Type == FrameType.Image && x.Id == frameId))
			{
				frame.Level = level;
			}
		}
	}
}
