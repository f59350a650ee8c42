/*
 * Asks an update server, through a wrapped downloader, whether an update file exists, and launches
 * a separate bridge executable to run the update. IsLatestVersion runs a fixed sequence: Init
 * (with or without proxy), QueryExistenceFile, polling WaitQueryExistenceFile every 500 ms, and
 * then reading the HTTP status and exist_file. It always calls Exit in finally. Callers set the
 * settings through properties beforehand; only this class can read most of them. Failures are
 * raised as VupCommException, carrying the wrapper's last error code and the failing step, or as
 * BridgeAppProcessException when the process cannot start.
 */
#region Using
using NorsaVex.Log;
using ServiceApp.Common.Template;
using System;
using System.Diagnostics;
using System.Threading;
using VupCommWrapper;
#endregion

namespace ServiceApp.Common.Controller
{
public class VupHelper : DisposableBase
	{
		#region Static, Const
		/// <summary>
		/// ブリッジアプリの第1引数
		/// </summary>
		private const string BRIDGEAPP_ARG1 = "YA";
		/// <summary>
		/// ブリッジアプリの第2引数
		/// </summary>
		private const string BRIDGEAPP_ARG2 = "UPDATE";
		/// <summary>
		/// 問い合わせ結果取得のポーリング間隔[ms]
		/// </summary>
		private const int _waitInterval = 500;
		#endregion

		public VupHelper()
		{ }

		#region Dispose
		/// <summary>
		/// 解放
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// ファイナライザは存在しないのでdisposingは常にtrue
			base.Dispose(disposing);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// ソフトウェアID
		/// </summary>
		public string SoftwareId { private get; set; }

		/// <summary>
		/// 更新前バージョン
		/// </summary>
		public string Version { private get; set; }

		/// <summary>
		/// クライアントID
		/// </summary>
		public string ClientId { private get; set; }

		/// <summary>
		/// プロキシーのアドレス
		/// </summary>
		public string ProxyAddress { private get; set; }
		/// <summary>
		/// プロキシーのポート
		/// </summary>
		public UInt16 ProxyPort { private get; set; }
		/// <summary>
		/// プロキシーを利用する
		/// </summary>
		public bool ProxyUse { get; set; }

		/// <summary>
		/// ブリッジアプリのパス
		/// </summary>
		public string BridgeAppPath { private get; set; }
		#endregion

		#region Public Func
		/// <summary>
		/// 更新用ファイルの存在をサーバに問い合わせる。
		/// </summary>
		/// <returns>ファイルが存在すればtrue、存在しなければfalse</returns>
		public bool IsLatestVersion()
		{
			// The using block disposes the downloader only after the finally block below has
			// called Exit.
			using (VupFileDownloaderWrapper downloader = new VupFileDownloaderWrapper())
			{
				try
				{
					bool result = false;
					// 初期化
					if (ProxyUse)
					{
						result =
							downloader.Init(
								ProxyAddress,
								ProxyPort,
								false,
								null);
					}
					else
					{
						// Without a proxy, an empty address and port 0 are passed; the last two
						// arguments are the same in both branches.
						result =
							downloader.Init(
								string.Empty,
								0,
								false,
								null);
					}
					if (!result)
					{
						// Each wrapper call reports failure by returning false. The detail comes
						// from GetLastError, which is read at once so the code belongs to this
						// call.
						int errCode = downloader.GetLastError();
						VupCommException vupEx = new VupCommException(errCode, "Init");
						LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, vupEx.Message);
						throw vupEx;
					}

					//リクエスト
					result =
						downloader.QueryExistenceFile(
							SoftwareId,
							ClientId,
							Version);
					// A true result does not carry the answer; the result structure below is
					// filled only by the polling loop.
					if (!result)
					{
						int errCode = downloader.GetLastError();
						VupCommException vupEx = new VupCommException(errCode, "QueryExistenceFile");
						LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, vupEx.Message);
						throw vupEx;
					}

					// 問い合わせ結果
					VUPAPIQUERYRESULT_Wrapper res = new VUPAPIQUERYRESULT_Wrapper();       // 存在確認結果構造体

					// 定期実行関数がtrueを返却するまで繰り返す
					for (;;)
					{
						// 定期的に通信状態を取得する
						result = downloader.WaitQueryExistenceFile(res);

						// 戻り値の判定。ポーリング終了条件に達している場合は抜ける
						if (result)
							break;
						// 終了条件に達していなければwaitを入れる。
						System.Threading.Thread.Sleep(_waitInterval);
					};

					// 定期実行関数の動作終了により、HTTPステータスを確認
					int status = res.cominfo.http_status;
					// The loop above exits only when WaitQueryExistenceFile returns true, sleeping
					// 500 ms between calls, so execution reaches this point only after that
					// happens. Status 0 is the only value that leads to reading exist_file: 0
					// returns true, 1 returns false, and any other value throws with exist_file in
					// the message.
					if (status == 0)
					{
						// WEBサーバからのレスポンス取得
						if (res.exist_file == 0)
						{
							// ファイルあり
							return true;
						}
						else if (res.exist_file == 1)
						{
							// ファイルなし
							return false;
						}
						else
						{
							//それ以外のエラーは正しいレスポンス返却ではないのでここでExceptionを投げる。
							int errCode = downloader.GetLastError();
							// The HTTP status argument is null, so the message gets the exist_file
							// suffix.
							VupCommException vupEx = new VupCommException(
								errCode,
								"WaitQueryExistenceFile",
								null,
								res.exist_file.ToString());
							LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, vupEx.Message);
							throw vupEx;
						}
					}
					else
					{
						// Http通信エラーあるいはVUPCommエラー
						int errCode = downloader.GetLastError();
						// Passing the status as text puts the http_status suffix into the message,
						// and existFile stays null.
						VupCommException vupEx = new VupCommException(errCode, "WaitQueryExistenceFile", status.ToString(), null);
						LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, vupEx.Message);
						throw vupEx;
					}
				}
				finally
				{
					// 終了
					bool result =
						downloader.Exit();           // VupComm終了処理
					// A failing Exit is only logged, never thrown, so it cannot replace an
					// exception already leaving the try block or discard a return value.
					if (!result)
					{
						int errCode = downloader.GetLastError();
						VupCommException vupEx = new VupCommException(errCode, "Exit");
						LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, vupEx.Message);
					}
				}
			}
		}

		/// <summary>
		/// ブリッジアプリを起動してソフトウェアの更新を通知する
		/// </summary>
		public void UpdateSoftware()
		{
			// ブリッジアプリを起動してソフトウェアの更新を通知する
			Process p = new Process();

			// BridgeAppPath is not checked here. A null or missing path makes Start fail, which is
			// raised as BridgeAppProcessException below.
			p.StartInfo.FileName = BridgeAppPath;
			string arg = string.Empty;
			// Proxy arguments are added only when ProxyUse is set and the address is non-empty,
			// giving four quoted tokens. With port 8080, for example, the last token is "8080".
			// Double quotes are stripped from the address so it cannot end its own quoted token
			// early.
			if (!string.IsNullOrEmpty(ProxyAddress) && ProxyUse)
			{
				// Proxyあり
				arg =
					string.Format(
						"\"{0}\" \"{1}\" \"{2}\" \"{3}\"",
						BRIDGEAPP_ARG1,
						BRIDGEAPP_ARG2,
						ProxyAddress.Replace("\"", string.Empty),
						ProxyPort);
			}
			else
			{
				// Proxyなし
				arg =
					string.Format(
						"\"{0}\" \"{1}\"",
						BRIDGEAPP_ARG1,
						BRIDGEAPP_ARG2);
			}
			p.StartInfo.Arguments = arg;

			bool flag = false;
			try
			{
				// Any exception from Start is caught and treated like a false return, so callers
				// see only BridgeAppProcessException.
				flag = p.Start();
			}
			catch
			{
				flag = false;
			}
			if (!flag)
			{
				BridgeAppProcessException bridgeAppProcessException = new BridgeAppProcessException(BridgeAppPath, arg);
				LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Error, bridgeAppProcessException.Message);
				throw bridgeAppProcessException;
			}
		}
		#endregion
	}

public class VupCommException : System.Exception
	{
		/// <summary>
		/// Holds the text that Message returns. initializeBasicInfo builds it and
		/// initializeAdditionalInfo may extend it; the base exception message is never set.
		/// </summary>
		private string vupCommMessage;

		/// <summary>
		/// ライブラリのエラーコード
		/// </summary>
		public int VupApiError { get; private set; }

		/// <summary>
		/// ライブラリメソッド名
		/// </summary>
		public string ErrorMethod { get; private set; }

		/// <summary>
		/// HTTPのステータスコード
		/// </summary>
		public string HttpStatus { get; private set; }

		/// <summary>
		/// 存在確認結果
		/// </summary>
		public string ExistFile { get; private set; }

		/// <summary>
		/// エラーメッセージ
		/// </summary>
		public override string Message
		{
			get
			{
				return vupCommMessage;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="errCode">VupApiの返却値</param>
		public VupCommException(int errCode, string errMethod)
		{
			initializeBasicInfo(errCode, errMethod);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="errCode">VupApiの返却値</param>
		/// <param name="httpStatus">HTTPステータス</param>
		/// <param name="existFile">存在確認結果</param>
		public VupCommException(int errCode, string errMethod, string httpStatus, string existFile)
		{
			initializeBasicInfo(errCode, errMethod);
			// Basic info must run first, because it assigns the message that the additional step
			// appends to.
			initializeAdditionalInfo(httpStatus, existFile);
		}

		// 基本情報初期化
		private void initializeBasicInfo(int errCode, string errMethod)
		{
			//VUPAPI関数の戻り値を保持
			VupApiError = errCode;
			ErrorMethod = errMethod;

			vupCommMessage =
				string.Format(
					"VupCommError : Method[{0}] ErrorCode[{1}]",
					errMethod,
					errCode);
		}

		// 追加情報初期化
		private void initializeAdditionalInfo(string httpStatus, string existFile)
		{
			//RESULT。COMINFOのHTTPステータスコードを保持
			HttpStatus = httpStatus;
			//RESULT_INFOの存在有無の確認結果を保持
			ExistFile = existFile;

			// メッセージ作成。基本情報は上で作ったので、追加情報だけ。
			if (!string.IsNullOrEmpty(httpStatus))
			{
				// Only one suffix is ever added: a non-empty HTTP status wins and existFile is
				// then ignored. For example, code 5, method "Init" and status "404" give
				// "VupCommError : Method[Init] ErrorCode[5]
				// result_info->cominfo->http_status[404]".
				vupCommMessage +=
					string.Format(
						" result_info->cominfo->http_status[{0}]",
						httpStatus);
			}
			else if (!string.IsNullOrEmpty(existFile))
			{
				vupCommMessage +=
					string.Format(
						" result_info->exist_file[{0}]",
						existFile);
			}
		}
	}

public class BridgeAppProcessException : System.Exception
	{
		/// <summary>
		/// ブリッジアプリ
		/// </summary>
		public string BridgeAppPath { get; private set; }

		/// <summary>
		/// 引数
		/// </summary>
		public string Arguments { get; private set; }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="bridgeAppPath">ブリッジアプリのパス</param>
		/// <param name="arguments">指定した引数</param>
		public BridgeAppProcessException(string bridgeAppPath, string arguments)
			: base(string.Format("BridgeApp launch error : BridgeApp path[{0}] Arguments[{1}]",
				bridgeAppPath,
				arguments))
		{
			// The base constructor has already built the message from the same two values these
			// properties keep.
			this.BridgeAppPath = bridgeAppPath;
			this.Arguments = arguments;
		}
	}
}
