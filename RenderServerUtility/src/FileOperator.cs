using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

namespace RenderServer.Utility
{
    /// <summary>
    /// ファイル操作に関する静的クラス
    /// </summary>
    public static class FileOperator
    {
		/// <summary>
		/// 既定のリトライ回数
		/// </summary>
		static readonly int DEFAULT_RETRY_COUNT = 3;
		/// <summary>
		/// 既定のリトライ間隔(ミリ秒)
		/// </summary>
		static readonly int DEFAULT_RETRY_INTERVAL = 500;
		/// <summary>
		/// 一時ファイルの拡張子
		/// </summary>
		static readonly string TEMPFILE_EXTENSION = ".temp";

		#region リトライ 共通メソッド
		/// <summary>
		/// ファイル処理をリトライするメソッド群(引数1つのもの)
		/// </summary>
		/// <typeparam name="T1">引数1の型</typeparam>
		/// <param name="func">ファイル処理</param>
		/// <param name="arg1">引数1</param>
		/// <returns>ファイル処理の結果</returns>
		public static bool TryFileOperation<T1>(Func<T1, bool> func, T1 arg1)
		{
			return TryFileOperation(func, arg1, DEFAULT_RETRY_COUNT, DEFAULT_RETRY_INTERVAL);
		}
		/// <summary>
		/// ファイル処理をリトライするメソッド群(引数1つのもの)
		/// </summary>
		/// <typeparam name="T1">引数1の型</typeparam>
		/// <param name="func">ファイル処理</param>
		/// <param name="arg1">引数1</param>
		/// <param name="retryNum">リトライ回数</param>
		/// <param name="retryInterval">リトライ間隔(ミリ秒)</param>
		/// <returns>ファイル処理の結果</returns>
		public static bool TryFileOperation<T1>(Func<T1, bool> func, T1 arg1, int retryNum, int retryInterval)
		{
			bool result = false;

			// retryNum counts total attempts, not retries after the first: 3 means at most 3
			// calls. Zero or less never calls func and returns false. The sleep also follows the
			// last failed attempt, so 3 failures at 500 ms take at least 1500 ms.
			for (int i = 0; i < retryNum; i++)
			{
				try
				{
					// An exception counts as a failed attempt; its details are dropped and only
					// false comes back.
					result = func(arg1);
					if (result)
					{
						// ファイル処理成功なのでループ終了
						break;
					}
				}
				catch (Exception e)
				{
					// Only OutOfMemoryException and StackOverflowException escape; all other
					// exceptions are swallowed.
					if (IsCritical(e))
					{
						// 復帰不能な例外なので発生させて終了
						throw;
					}
				}

				// 一定時間待って次のリトライを待機
				Thread.Sleep(retryInterval);
			}
			return result;
		}

		/// <summary>
		/// ファイル処理をリトライするメソッド群(引数2つのもの)
		/// </summary>
		/// <typeparam name="T1">引数1の型</typeparam>
		/// <typeparam name="T2">引数2の型</typeparam>
		/// <param name="func">ファイル処理</param>
		/// <param name="arg1">引数1</param>
		/// <param name="arg2">引数2</param>
		/// <returns>ファイル処理の結果</returns>
		public static bool TryFileOperation<T1, T2>(Func<T1, T2, bool> func, T1 arg1, T2 arg2)
		{
			return TryFileOperation(func, arg1, arg2, DEFAULT_RETRY_COUNT, DEFAULT_RETRY_INTERVAL);
		}
		/// <summary>
		/// ファイル処理をリトライするメソッド群(引数2つのもの)
		/// </summary>
		/// <typeparam name="T1">引数1の型</typeparam>
		/// <typeparam name="T2">引数2の型</typeparam>
		/// <param name="func">ファイル処理</param>
		/// <param name="arg1">引数1</param>
		/// <param name="arg2">引数2</param>
		/// <param name="retryNum">リトライ回数</param>
		/// <param name="retryInterval">リトライ間隔(ミリ秒)</param>
		/// <returns>ファイル処理の結果</returns>
		public static bool TryFileOperation<T1, T2>(Func<T1, T2, bool> func, T1 arg1, T2 arg2, int retryNum, int retryInterval)
		{
			bool result = false;

			for (int i = 0; i < retryNum; i++)
			{
				try
				{
					// Same loop as the one-argument overload.
					result = func(arg1, arg2);
					if (result)
					{
						// ファイル処理成功なのでループ終了
						break;
					}
				}
				catch (Exception e)
				{
					if (IsCritical(e))
					{
						// 復帰不能な例外なので発生させて終了
						throw;
					}
				}

				// 一定時間待って次のリトライを待機
				Thread.Sleep(retryInterval);
			}
			return result;
		}

		/// <summary>
		/// ファイル処理をリトライするメソッド群(引数3つのもの)
		/// </summary>
		/// <typeparam name="T1">引数1の型</typeparam>
		/// <typeparam name="T2">引数2の型</typeparam>
		/// <typeparam name="T3">引数3の型</typeparam>
		/// <param name="func">ファイル処理</param>
		/// <param name="arg1">引数1</param>
		/// <param name="arg2">引数2</param>
		/// <param name="arg3">引数3</param>
		/// <returns>ファイル処理の結果</returns>
		public static bool TryFileOperation<T1, T2, T3>(Func<T1, T2, T3, bool> func, T1 arg1, T2 arg2, T3 arg3)
		{
			return TryFileOperation(func, arg1, arg2, arg3, DEFAULT_RETRY_COUNT, DEFAULT_RETRY_INTERVAL);
		}
		/// <summary>
		/// ファイル処理をリトライするメソッド群(引数3つのもの)
		/// </summary>
		/// <typeparam name="T1">引数1の型</typeparam>
		/// <typeparam name="T2">引数2の型</typeparam>
		/// <typeparam name="T3">引数3の型</typeparam>
		/// <param name="func">ファイル処理</param>
		/// <param name="arg1">引数1</param>
		/// <param name="arg2">引数2</param>
		/// <param name="arg3">引数3</param>
		/// <param name="retryNum">リトライ回数</param>
		/// <param name="retryInterval">リトライ間隔(ミリ秒)</param>
		/// <returns>ファイル処理の結果</returns>
		public static bool TryFileOperation<T1, T2, T3>(Func<T1, T2, T3, bool> func, T1 arg1, T2 arg2, T3 arg3, int retryNum, int retryInterval)
		{
			bool result = false;

			for (int i = 0; i < retryNum; i++)
			{
				try
				{
					// Same loop as the one-argument overload.
					result = func(arg1, arg2, arg3);
					if (result)
					{
						// ファイル処理成功なのでループ終了
						break;
					}
				}
				catch (Exception e)
				{
					if (IsCritical(e))
					{
						// 復帰不能な例外なので発生させて終了
						throw;
					}
				}

				// 一定時間待って次のリトライを待機
				Thread.Sleep(retryInterval);
			}
			return result;
		}

		/// <summary>
		/// ファイル処理をリトライするメソッド群(2つ目がout引数のもの)
		/// </summary>
		/// <typeparam name="T1">引数1の型</typeparam>
		/// <typeparam name="T2">引数2の型</typeparam>
		/// <param name="func">ファイル処理</param>
		/// <param name="arg1">引数1</param>
		/// <param name="arg2">引数2</param>
		/// <returns>ファイル処理の結果</returns>
		public static bool TryFileOperation<T1, T2>(FuncOut<T1, T2, bool> func, T1 arg1, out T2 arg2)
		{
			return TryFileOperation(func, arg1, out arg2, DEFAULT_RETRY_COUNT, DEFAULT_RETRY_INTERVAL);
		}
		/// <summary>
		/// ファイル処理をリトライするメソッド群(2つ目がout引数のもの)
		/// </summary>
		/// <typeparam name="T1">引数1の型</typeparam>
		/// <typeparam name="T2">引数2の型</typeparam>
		/// <param name="func">ファイル処理</param>
		/// <param name="arg1">引数1</param>
		/// <param name="arg2">引数2</param>
		/// <param name="retryNum">リトライ回数</param>
		/// <param name="retryInterval">リトライ間隔(ミリ秒)</param>
		/// <returns>ファイル処理の結果</returns>
		public static bool TryFileOperation<T1, T2>(FuncOut<T1, T2, bool> func, T1 arg1, out T2 arg2, int retryNum, int retryInterval)
		{
			// The out value must be set before the loop, so it is default(T2) when retryNum is
			// zero or less. After failures it holds whatever the last attempt assigned.
			arg2 = default(T2);
			bool result = false;

			for (int i = 0; i < retryNum; i++)
			{
				try
				{
					result = func(arg1, out arg2);
					if (result)
					{
						// ファイル処理成功なのでループ終了
						break;
					}
				}
				catch (Exception e)
				{
					if (IsCritical(e))
					{
						// 復帰不能な例外なので発生させて終了
						throw;
					}
				}

				// 一定時間待って次のリトライを待機
				Thread.Sleep(retryInterval);
			}
			return result;
		}

		/// <summary>
		/// ファイル処理をリトライするメソッド群(2つ目がref引数のもの)
		/// </summary>
		/// <typeparam name="T1">引数1の型</typeparam>
		/// <typeparam name="T2">引数2の型</typeparam>
		/// <param name="func">ファイル処理</param>
		/// <param name="arg1">引数1</param>
		/// <param name="arg2">引数2</param>
		/// <returns>ファイル処理の結果</returns>
		public static bool TryFileOperation<T1, T2>(FuncRef<T1, T2, bool> func, T1 arg1, ref T2 arg2)
		{
			return TryFileOperation(func, arg1, ref arg2, DEFAULT_RETRY_COUNT, DEFAULT_RETRY_INTERVAL);
		}
		/// <summary>
		/// ファイル処理をリトライするメソッド群(2つ目がref引数のもの)
		/// </summary>
		/// <typeparam name="T1">引数1の型</typeparam>
		/// <typeparam name="T2">引数2の型</typeparam>
		/// <param name="func">ファイル処理</param>
		/// <param name="arg1">引数1</param>
		/// <param name="arg2">引数2</param>
		/// <param name="retryNum">リトライ回数</param>
		/// <param name="retryInterval">リトライ間隔(ミリ秒)</param>
		/// <returns>ファイル処理の結果</returns>
		public static bool TryFileOperation<T1, T2>(FuncRef<T1, T2, bool> func, T1 arg1, ref T2 arg2, int retryNum, int retryInterval)
		{
			bool result = false;

			for (int i = 0; i < retryNum; i++)
			{
				try
				{
					// Changes a failed attempt makes through ref carry into the next attempt.
					result = func(arg1, ref arg2);
					if (result)
					{
						// ファイル処理成功なのでループ終了
						break;
					}
				}
				catch (Exception e)
				{
					if (IsCritical(e))
					{
						// 復帰不能な例外なので発生させて終了
						throw;
					}
				}

				// 一定時間待って次のリトライを待機
				Thread.Sleep(retryInterval);
			}
			return result;
		}
		#endregion

		#region 追加: 便利メソッド
		/// <summary>
		/// ファイルに1行追記する
		/// </summary>
		/// <param name="filePath">ファイルパス</param>
		/// <param name="text">追記する文字列</param>
		/// <returns>常に true</returns>
		public static bool WriteLine(string filePath, string text)
		{
			// Appends, creating the file if missing. A failure shows only as an exception, which
			// the retry wrapper turns into another attempt.
			using (StreamWriter sw = new StreamWriter(filePath, true))
			{
				sw.WriteLine(text);
				sw.Close();
			}

			return true;
		}

		/// <summary>
		/// 画像をテンポラリファイルに保存してから保存先へ移動する
		/// </summary>
		/// <param name="image">画像</param>
		/// <param name="savePath">保存先</param>
		/// <param name="imageFormat">画像形式</param>
		/// <returns>移動に成功したら true</returns>
		public static bool SaveImage(Image image, string savePath, ImageFormat imageFormat)
		{
			// A random name in the system temp folder keeps concurrent saves apart. MoveFile then
			// copies it over with a CRC check, and the finally removes the temp file when the move
			// did not.
			var tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			try
			{
				image.Save(tempPath, imageFormat);
				return MoveFile(tempPath, savePath);
			}
			finally
			{
				if (File.Exists(tempPath))
				{
					File.Delete(tempPath);
				}
			}
		}

		/// <summary>
		/// XMLファイル読込
		/// </summary>
		/// <typeparam name="T">読込対象の型</typeparam>
		/// <param name="filePath">ファイルパス</param>
		/// <param name="targetObject">読込結果</param>
		/// <returns>ファイルが存在しなければ false</returns>
		public static bool DeserializeXMLFile<T>(string filePath, ref T targetObject) where T : class
		{
			// A missing file returns false and leaves targetObject unchanged; deserialization
			// errors propagate.
			if (!File.Exists(filePath))
			{
				return false;
			}
			XmlSerializer xs = new XmlSerializer(typeof(T));
			using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				targetObject = xs.Deserialize(fs) as T;
			}
			return true;
		}

		/// <summary>
		/// XMLファイル出力
		/// </summary>
		/// <typeparam name="T">出力対象の型</typeparam>
		/// <param name="filePath">ファイルパス</param>
		/// <param name="targetObject">出力対象</param>
		/// <returns>常に true</returns>
		public static bool SerializeXMLFile<T>(string filePath, T targetObject) where T : class
		{
			// Delete first, because OpenOrCreate does not truncate and a shorter document would
			// keep the tail of the old file. The delete result is ignored.
			TryFileOperation(DeleteFile, filePath);
			XmlSerializer xs = new XmlSerializer(typeof(T));
			using (FileStream fs = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Write))
			{
				xs.Serialize(fs, targetObject);
			}

			return true;
		}

		/// <summary>
		/// もろもろ込みファイル移動
		/// </summary>
		/// <param name="srcFile">移動元</param>
		/// <param name="distFile">移動先</param>
		/// <returns>成功したら true</returns>
		public static bool MoveFile(string srcFile, string distFile)
		{
			// The temporary copy sits beside the destination with its extension replaced, e.g.
			// out/p1.png becomes out/p1.temp.
			string tmpDistFile = Path.Combine(Path.GetDirectoryName(distFile), Path.ChangeExtension(Path.GetFileName(distFile), TEMPFILE_EXTENSION));

			try
			{
				// The handle keeps writers off the source during the copy and check.
				// FileShare.Delete lets File.Delete(srcFile) below succeed while the handle is
				// open.
				using (FileStream fs = new FileStream(srcFile, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Delete))
				{
					if (File.Exists(tmpDistFile))
					{
						File.Delete(tmpDistFile);
					}
					// Copying to the temporary name first means the destination is replaced only
					// after the CRC matches.
					File.Copy(srcFile, tmpDistFile, true);

					// CRC検証
					bool verify = Verifier.CrcVerify(srcFile, tmpDistFile);
					if (!verify)
					{
						// On a mismatch, source and destination are untouched, and the finally
						// removes the temporary copy.
						return false;
					}

					// ファイルを目標地点に移動
					if (File.Exists(distFile))
					{
						File.Delete(distFile);
					}
					// File.Move fails if the target exists, hence the delete above.
					File.Move(tmpDistFile, distFile);
					// 移動元ファイル削除
					File.Delete(srcFile);

					return true;
				}
			}
			catch (Exception)
			{
				// Any failure becomes false, so callers and the retry wrapper never see the
				// exception.
				return false;
			}
			finally
			{
				// Cleanup errors are swallowed so they cannot replace the return value.
				if (File.Exists(tmpDistFile))
				{
					try
					{
						File.Delete(tmpDistFile);
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// ファイルコピー
		/// </summary>
		/// <param name="srcFile">コピー元</param>
		/// <param name="distFile">コピー先</param>
		/// <returns>成功したら true</returns>
		public static bool CopyFile(string srcFile, string distFile)
		{

			string tmpDistFile = Path.Combine(Path.GetDirectoryName(distFile), Path.ChangeExtension(Path.GetFileName(distFile), TEMPFILE_EXTENSION));

			try
			{
				// Unlike MoveFile, the source is opened without delete sharing, since it stays in
				// place.
				using (FileStream fs = new FileStream(srcFile, FileMode.Open, FileAccess.Read, FileShare.Read))
				{

					// Overwrite true replaces any existing temporary file of the same name.
					File.Copy(srcFile, tmpDistFile, true);

					// CRC検証
					bool verify = Verifier.CrcVerify(srcFile, tmpDistFile);
					if (!verify)
					{
						// CRC検証でだめだった場合は何もせずに返る
						return false;
					}

					// コピー先が既に存在していたら削除
					if (File.Exists(distFile))
					{
						File.Delete(distFile);
					}
					// リネーム
					File.Move(tmpDistFile, distFile);

					return true;
				}
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (File.Exists(tmpDistFile))
				{
					File.Delete(tmpDistFile);
				}
			}
		}

		/// <summary>
		/// ファイルのリネームと削除
		/// </summary>
		/// <param name="file">対象ファイル</param>
		public static bool RenameAndDeleteFile(string file)
		{
			// e.g. a.png becomes a.png_tmp. The rename fails while the file is missing or held
			// open without delete sharing, and then nothing is deleted.
			string tmpFile = new StringBuilder(file).Append("_tmp").ToString();
			if (!RenameFile(file, tmpFile))
			{
				return false;
			}
			File.Delete(tmpFile);

			return true;
		}

		/// <summary>
		/// ファイルのリネームと移動
		/// </summary>
		/// <param name="srcFile">移動元</param>
		/// <param name="distFile">移動先</param>
		public static bool RenameAndMoveFile(string srcFile, string distFile)
		{
			string tmpFile = new StringBuilder(srcFile).Append("_tmp").ToString();
			if (!RenameFile(srcFile, tmpFile))
			{
				return false;
			}

			try
			{
				if (!MoveFile(tmpFile, distFile))
				{
					// Restores the original name; if that rename also fails, the file stays under
					// the _tmp name.
					RenameFile(tmpFile, srcFile);
					return false;
				}

				return true;
			}
			catch
			{
				RenameFile(tmpFile, srcFile);
				return false;
			}
		}

		/// <summary>
		/// ファイルのリネーム
		/// </summary>
		/// <param name="srcFile">変更前</param>
		/// <param name="distFile">変更後</param>
		public static bool RenameFile(string srcFile, string distFile)
		{
			try
			{
				// File.Move fails when distFile exists; any exception becomes false.
				File.Move(srcFile, distFile);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}


		/// <summary>
		/// ディレクトリのリネーム
		/// </summary>
		/// <remarks>変更後のディレクトリが既に存在する場合は削除する</remarks>
		/// <param name="srcDir">変更前</param>
		/// <param name="distDir">変更後</param>
		public static bool RenameDir(string srcDir, string distDir)
		{
			if (!Directory.Exists(srcDir))
			{
				return false;
			}

            if (Directory.Exists(distDir))
            {
                // An existing target directory is deleted with all its contents before the move.
                Directory.Delete(distDir, true);
            }
            // Errors here are not caught; they reach the caller or the retry wrapper.
            Directory.Move(srcDir, distDir);

            return true;
        }

		/// <summary>
		/// ファイルの削除
		/// </summary>
		/// <param name="file">対象ファイル</param>
		public static bool DeleteFile(string file)
		{
			// A missing file counts as success.
			if (File.Exists(file))
			{
				File.Delete(file);
			}

            return true;
		}

		/// <summary>
		/// 再起的に配下のファイルをすべて削除する
		/// </summary>
		/// <param name="dirPath">対象ディレクトリ</param>
		/// <returns>常に true</returns>
		public static bool DeleteFiles(string dirPath)
		{
			// Only files are removed and the folder tree stays. A missing dirPath throws
			// DirectoryNotFoundException.
			foreach(string file in Directory.GetFiles(dirPath, "*", SearchOption.AllDirectories))
			{
				DeleteFile(file);
			}

			return true;
		}

		/// <summary>
		/// ディレクトリの削除
		/// </summary>
		/// <param name="dirPath">対象ディレクトリ</param>
		public static bool DeleteDir(string dirPath)
		{
			// 存在確認
			if (Directory.Exists(dirPath))
			{
				Directory.Delete(dirPath, true);
			}

			return true;
		}

		/// <summary>
		/// 画像のサイズを返すメソッド
		/// </summary>
		/// <param name="filePath">画像ファイル</param>
		/// <param name="size">画像のサイズ</param>
		/// <returns>ファイルが存在しなければ false</returns>
		public static bool GetImageSize(string filePath, out Size size)
		{
			size = Size.Empty;
			if (!File.Exists(filePath))
			{
				return false;
			}

			using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				// The stream must stay open while the Image uses it, hence the nesting.
				// validateImageData false skips checking the image data, as only the size is read.
				using (Image image = Image.FromStream(fs, false, false))
				{
					size = image.Size;
				}
			}

			return true;
		}

		/// <summary>
		/// 空ファイルの作成
		/// </summary>
		/// <param name="file">対象ファイル</param>
		/// <returns>常に true</returns>
		public static bool CreateEmptyFile(string file)
		{
			// 空ファイル作成
			using (File.Create(file, 1))
			{
				// File.Create makes the file or truncates it to zero length, and the handle is
				// closed at once.
				return true;
			}
		}

		/// <summary>
		/// ディレクトリの作成（なければ）
		/// </summary>
		/// <param name="dirPath">対象ディレクトリ</param>
		/// <returns>ディレクトリが存在すれば true</returns>
		public static bool CreateDirIfNotExists(string dirPath)
		{
			// すでに存在しているならなにもしない
			if (Directory.Exists(dirPath))
			{
				return true;
			}
			Directory.CreateDirectory(dirPath);

			return Directory.Exists(dirPath);
		}

		/// <summary>
		/// 復帰不能な例外か判定する
		/// </summary>
		/// <typeparam name="T">例外の型</typeparam>
		/// <param name="exception">例外</param>
		/// <returns>復帰不能なら true</returns>
		private static bool IsCritical<T>(T exception)
			where T : Exception
		{
			// 復帰不能な例外ならtrue
			if ((exception is OutOfMemoryException) || (exception is StackOverflowException))
			{
				// StackOverflowException normally ends the process before any catch runs, so in
				// practice only OutOfMemoryException arrives here.
				return true;
			}

			return false;
		}

        #endregion

		/// <summary>
		/// 2つ目がout引数のファイル処理
		/// </summary>
		public delegate TResult FuncOut<T1, T2, TResult>(T1 arg1, out T2 arg2);

		/// <summary>
		/// 2つ目がref引数のファイル処理
		/// </summary>
		public delegate TResult FuncRef<T1, T2, TResult>(T1 arg1, ref T2 arg2);

    }
}
