/*
 * Encrypts and decrypts whole files with AES-128 in CBC mode with PKCS7 padding. The key comes
 * straight from the first 16 UTF-8 bytes of the password. Encrypt writes a fresh random 16-byte IV
 * in the clear, then streams the source through a CryptoStream in 1024-byte chunks. Decrypt reads
 * that IV back from the head of the file and streams the rest. Both methods share one error path:
 * any failure deletes the output file and is raised as a ServiceAppException, and an IOException
 * becomes DiskFull when the output drive's free space is no larger than an estimated size.
 * FileDelete and GetDiskFreeSpace never throw, so cleanup cannot hide the original error.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using NorsaVex.Log;
using NorsaVex.Interfaces;

namespace ServiceApp.Common.Controller
{
	/// <summary>
	/// 暗号化コントローラクラス
	/// </summary>
	public class AESCryptController
	{
		/// <summary>
		/// ブロックサイズ
		/// </summary>
		private const int AES_BLOCK_SIZE = 128;
		/// <summary>
		/// キーサイズ
		/// </summary>
		private const int AES_KEY_SIZE = 128;
		/// <summary>
		/// キーサイズバイト
		/// </summary>
		private const int AES_KEY_BYTE_SIZE = AES_KEY_SIZE / 8;
		/// <summary>
		/// ファイルを読み込むときのバッファサイズ
		/// </summary>
		private const int BUFFER_SIZE = 1024;

		/// <summary>
		/// 暗号化
		/// </summary>
		/// <param name="filepath">暗号化前のパス</param>
		/// <param name="outfilepath">暗号化後のパス</param>
		/// <param name="password">暗号化済みファイル作成に使用するパスワード</param>
		public void Encrypt(string filepath, string outfilepath, string password)
		{
			// Each method brackets its work with the same pair of debug log messages. The closing
			// one is written from finally, so it appears on both success and failure.
			LogWriterCS.Instance.WriteLog(LogLevel.Debug,LogMessage.LogMessage00000);
			try
			{
				//パラメータチェック
				if (string.IsNullOrEmpty(filepath) || string.IsNullOrEmpty(outfilepath) || string.IsNullOrEmpty(password))
				{
					// A null or empty argument is rejected before anything touches disk. The
					// ServiceAppException catch below still calls FileDelete with the possibly
					// null path; any error that raises there is logged inside FileDelete and goes
					// no further.
					throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "Argument error");
				}

				//暗号元ファイルの存在チェック
				if (!File.Exists(filepath))
				{
					throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound, "File not found");
				}

				// アルゴリズムの指定
				AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
				// These four settings must match Decrypt exactly. A 128-bit block is 16 bytes,
				// which is also the IV length written below.
				aes.BlockSize = AES_BLOCK_SIZE;
				aes.KeySize = AES_KEY_SIZE;
				aes.Mode = CipherMode.CBC;
				aes.Padding = PaddingMode.PKCS7;

				//IVをランダム生成
				aes.GenerateIV();
				// A new IV per call means encrypting the same file twice gives different output.
				// The IV is not secret and is stored at the head of the output, where Decrypt
				// expects it.
				byte[] iv = aes.IV;

				//鍵取得
				byte[] buf = Encoding.UTF8.GetBytes(password);
				//パスワードは32文字以上あってもいいんだけど
				//更新前のプログラムから引きずってるので
				//とりあえずは鍵サイズを合わせておくことで統一しておく
				byte[] key = new byte[AES_KEY_BYTE_SIZE];
				// The key is the password's first 16 UTF-8 bytes, zero-filled past its end. For
				// example, "abc" gives 3 bytes followed by 13 zeros. Bytes past 16 are ignored, so
				// passwords that share their first 16 bytes yield the same key. Decrypt repeats
				// this loop, and the two loops must stay identical.
				for (int i = 0; i < AES_KEY_BYTE_SIZE; i++)
				{
					if (i < buf.Length)
					{
						key[i] = buf[i];
					}
					//パスワードの長さが足りないやつは0を後ろにくっつけておく
					else
					{
						key[i] = 0;
					}
				}
				aes.Key = key;

				//出力先に同名のファイルが存在し、かつそのファイルが読み取り専用でないかチェック
				if (File.Exists(outfilepath))
				{
					FileAttributes attr = File.GetAttributes(outfilepath);
					// An existing read-only output fails here rather than when the FileStream
					// opens. FileDelete skips read-only files, so the cleanup in the catch leaves
					// that file in place.
					if ((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Encryption, "Encryption error");
					}
				}

				//入出力ちゃんねる
				using (FileStream outputStream = new FileStream(outfilepath, FileMode.Create, FileAccess.Write))
				{
					//IV書き込み
					outputStream.Write(iv, 0, AES_KEY_BYTE_SIZE);

					//暗号化機能
					using (ICryptoTransform encryptor = aes.CreateEncryptor())
					{
						// The IV was written to outputStream before this wrapper existed, so it
						// stays plain text. Disposing the CryptoStream before the FileStream
						// flushes the final padded block into the file before it closes.
						using (CryptoStream cryptoStream = new CryptoStream(outputStream, encryptor, CryptoStreamMode.Write))
						{
							using (FileStream inputStream = new FileStream(filepath, FileMode.Open, FileAccess.Read))
							{
								//バッファをちまちま回しながらコピー
								byte[] buffer = new byte[BUFFER_SIZE];
								int size = 0;
								// Only the bytes actually read are passed on, so a short last read
								// never encrypts stale buffer contents. An empty source still
								// produces one full padding block after the IV.
								while ((size = inputStream.Read(buffer, 0, buffer.Length)) > 0)
								{
									cryptoStream.Write(buffer, 0, size);
								}
							}
						}
					}
				}
			}
			catch (ServiceAppException)
			{
				//ファイル削除
				FileDelete(outfilepath);
				//自分で投げたエラーはそのまんま再投げ
				throw;
			}
			catch (IOException ex)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
				//IOExceptionで出力先がないだけならDiskFullとするので
				//IOExceptionだった場合はディスク容量を取得する

				//暗号アルゴリズムにより出力されるファイルサイズはこの計算式で決まるぽい
				FileInfo fi = new FileInfo(filepath);
				// This estimate of the encrypted size is used only for the disk-full test. For a
				// 100-byte source, 100/16 = 6 by integer division, 6*16 = 96, plus 16 gives 112
				// bytes. The output is deleted before free space is read, so the space the partial
				// file held is counted as free. If free space can't be read, ulong.MaxValue fails
				// the comparison and the error is reported as Encryption.
				ulong desired = 16 + (((ulong)fi.Length / 16) * 16);

				//ファイル削除
				FileDelete(outfilepath);
				//空き容量を取得
				ulong free_space = GetDiskFreeSpace(outfilepath);

				//必要なサイズ以下だったらDiskFullぽい
				if (free_space <= desired)
				{
					//DiskFull
					throw new ServiceAppException(
						Errorlevel.Fatal,
						ErrorCode.DiskFull,
						"Disk full",
						ex);
				}

				//容量じゃないならEncryption
				throw new ServiceAppException(
					Errorlevel.Fatal,
					ErrorCode.Encryption,
					"Encryption error",
					ex);
			}
			catch (System.Exception ex)
			{
				//ファイル削除
				FileDelete(outfilepath);
				//意味もなく再投げする
				throw new ServiceAppException(
					Errorlevel.Fatal,
					ErrorCode.Encryption,
					"Encryption error",
					ex);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,LogMessage.LogMessage00001);
			}
		}

		/// <summary>
		/// 復号
		/// </summary>
		/// <param name="filepath">復号前のパス</param>
		/// <param name="outfilepath">復号後のパス</param>
		/// <param name="password">復号対象ファイルを暗号化する際に使用したパスワード</param>
		public void Decrypt(string filepath, string outfilepath, string password)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,LogMessage.LogMessage00000);
			try
			{
				//パラメータチェック
				if (string.IsNullOrEmpty(filepath) || string.IsNullOrEmpty(outfilepath) || string.IsNullOrEmpty(password))
				{
					throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Argument, "Argument error");
				}

				//暗号元ファイルの存在チェック
				if (!File.Exists(filepath))
				{
					throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.FileNotFound, "File not found");
				}

				//アルゴリズム指定
				AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
				aes.BlockSize = AES_BLOCK_SIZE;
				aes.KeySize = AES_KEY_SIZE;
				aes.Mode = CipherMode.CBC;
				aes.Padding = PaddingMode.PKCS7;

				//鍵取得
				byte[] buf = Encoding.UTF8.GetBytes(password);
				byte[] key = new byte[AES_KEY_BYTE_SIZE];
				// The IV buffer is sized by the key byte count; both are 16, matching the 16 IV
				// bytes Encrypt writes first.
				byte[] iv = new byte[AES_KEY_BYTE_SIZE];
				//暗号化と同様の処理
				for (int i = 0; i < AES_KEY_BYTE_SIZE; i++)
				{
					if (i < buf.Length)
					{
						key[i] = buf[i];
					}
					else
					{
						key[i] = 0;
					}
				}
				aes.Key = key;

				//出力先に同名のファイルが存在し、かつそのファイルが読み取り専用でないかチェック
				if (File.Exists(outfilepath))
				{
					FileAttributes attr = File.GetAttributes(outfilepath);
					if ((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Decryption, "Decryption error");
					}
				}

				//最低限のファイルサイズチェック
				//FileInfoでファイルサイズを取得
				FileInfo fi = new FileInfo(filepath);
				//ファイルサイズを取り出す
				long inFileLength = fi.Length;
				//32バイトないやつは異常
				if (inFileLength < 32)
				{
					// 32 bytes is the smallest file Encrypt can produce: a 16-byte IV plus at
					// least one 16-byte ciphertext block, since PKCS7 always adds padding.
					throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Decryption, "Decryption error");
				}

				//入出力ちゃんねる
				using (FileStream inputStream = new FileStream(filepath, FileMode.Open, FileAccess.Read))
				{
					//IV読み込み
					inputStream.Read(iv, 0, AES_KEY_BYTE_SIZE);
					// Reading the IV leaves the stream positioned after it, so the copy loop below
					// feeds only ciphertext to the decryptor.
					aes.IV = iv;

					//復号機能
					using (ICryptoTransform decryptor = aes.CreateDecryptor())
					{
						using (FileStream outputStream = new FileStream(outfilepath, FileMode.Create, FileAccess.Write))
						{
							// A wrong password or damaged data typically shows up as a
							// CryptographicException when this stream is disposed and the padding
							// is checked. That exception is not an IOException, so it reaches the
							// general catch and the output is deleted.
							using (CryptoStream cryptoStream = new CryptoStream(outputStream, decryptor, CryptoStreamMode.Write))
							{
								//バッファをちまちま回しながらコピー
								byte[] buffer = new byte[BUFFER_SIZE];
								int size = 0;
								while ((size = inputStream.Read(buffer, 0, buffer.Length)) > 0)
								{
									cryptoStream.Write(buffer, 0, size);
								}
							}
						}
					}
				}
			}
			catch (ServiceAppException)
			{
				//ファイル削除
				FileDelete(outfilepath);
				//自分で投げたエラーはそのまんま再投げ
				throw;
			}
			catch (IOException ex)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, ex.ToString());
				//IOExceptionで出力先がないだけならDiskFullとするので
				//IOExceptionだった場合はディスク容量を取得する

				//暗号元のファイルと出力先が同じディスクとかならストレージ空き容量足りない扱いにしたほうがいいんだろう
				//暗号化に失敗した可能性は無視

				//暗号元のファイルサイズを取得
				FileInfo fi = new FileInfo(filepath);
				// Here the estimate is simply the input length, which is never smaller than the
				// plaintext, since decryption drops the IV and the padding.
				ulong desired = (ulong)fi.Length;

				//ファイル削除
				FileDelete(outfilepath);
				//空き容量を取得
				ulong free_space = GetDiskFreeSpace(outfilepath);

				//必要なサイズ以下だったらDiskFullぽい
				if (free_space <= desired)
				{
					//DiskFull
					throw new ServiceAppException(
						Errorlevel.Fatal,
						ErrorCode.DiskFull,
						"Disk full",
						ex);
				}

				//容量じゃないならEncryption
				throw new ServiceAppException(
					Errorlevel.Fatal,
					ErrorCode.Encryption,
					"Decryption error",
					ex);
			}
			catch (System.Exception ex)
			{
				//ファイル削除
				FileDelete(outfilepath);
				//意味もなく再投げする
				throw new ServiceAppException(
					Errorlevel.Fatal,
					ErrorCode.Encryption,
					"Decryption error",
					ex);
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,LogMessage.LogMessage00001);
			}
		}

		/// <summary>
		/// ディスクの空き容量取得
		/// </summary>
		/// <param name="outfilepath">ディスクの判定に使用するパス</param>
		/// <returns>空き容量</returns>
		private ulong GetDiskFreeSpace(string outfilepath)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,LogMessage.LogMessage00000);
			try
			{
				//ファイル名からドライブ情報を取得
				DriveInfo di = new DriveInfo(outfilepath);

				//ディスクの空き容量を返す
				ulong total_free_space = (ulong)di.TotalFreeSpace;

				// TotalFreeSpace counts all free bytes on the drive, not the per-user quota that
				// AvailableFreeSpace would report.
				return total_free_space;
			}
			catch (System.Exception e)
			{
				// Returning ulong.MaxValue on any failure makes the callers' "free_space <=
				// desired" test false, so they report a general error instead of DiskFull.
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
				//何かしらエラーが起きたらストレージ残量を取得できなかった扱いにしたほうが
				//ストレージ残量を表示する処理が呼ばれたときにマズくならないんだろう
				return ulong.MaxValue;
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,LogMessage.LogMessage00001);
			}
		}

		/// <summary>
		/// ファイルの削除
		/// </summary>
		/// <param name="filepath">削除するファイルのパス</param>
		private void FileDelete(string filepath)
		{
			NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,LogMessage.LogMessage00000);
			try
			{
				// GetAttributes runs before the Exists test and throws for a missing file. That
				// exception, like any other here, is logged and swallowed, so this method never
				// throws, and a missing or read-only file is simply left alone.
				FileAttributes attr = File.GetAttributes(filepath);

				//ファイルの存在と読み込み専用でないことを確認
				//ファイルがなければExceptionぽいので明示的に判定
				if (File.Exists(filepath) && (attr & FileAttributes.ReadOnly) != FileAttributes.ReadOnly)
				{
					File.Delete(filepath);
				}

			}
			catch (System.Exception e)
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, e.ToString());
			}
			finally
			{
				NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug,LogMessage.LogMessage00001);
			}
		}
	}
}
