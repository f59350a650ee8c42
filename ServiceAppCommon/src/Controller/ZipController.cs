/*
 * Builds a password-protected zip archive from the configured directory and file lists with the
 * DNZip compressor and writes it to OutputCompressFilePath. Callers fill the lists and the output
 * path, then call Compress. A missing output path, or both lists empty, raises a
 * ServiceAppException before any compressor exists. A CompressException is logged and rethrown as
 * a ServiceAppException with ErrorCode.Compress.
 */
using System.Collections.Generic;
using NorsaVex.Log;
using NorsaVex.Interfaces;
using ServiceApp.Common.Exception;
using ErrorCode = ServiceApp.Common.Exception.ErrorCode;
using DNZip;

namespace ServiceApp.Common.Controller
{
	public class ZipController
	{
		/// <summary>
		/// 圧縮時に利用するパスワード
		/// </summary>
		private const string COMPRESS_PASSWORD = "<zip-password>";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ZipController()
		{ }

		/// <summary>
		/// 圧縮対象となるディレクトリのパス
		/// </summary>
		public List<string> InputCompressDirectoryPathList
		{
			get
			{
				return _inputCompressDirectoryPathList;
			}
			set
			{
				_inputCompressDirectoryPathList = value;
			}
		}
		List<string> _inputCompressDirectoryPathList = new List<string>();

		/// <summary>
		/// 圧縮対象となるファイルのパス
		/// </summary>
		public List<string> InputCompressFilePathList
		{
			get
			{
				return _inputCompressFilePathList;
			}
			set
			{
				_inputCompressFilePathList = value;
			}
		}
		List<string> _inputCompressFilePathList = new List<string>();

		/// <summary>
		/// 圧縮後のファイル名
		/// </summary>
		public string OutputCompressFilePath
		{
			get
			{
				return _outputCompressFilePath;
			}
			set
			{
				_outputCompressFilePath = value;
			}
		}
		string _outputCompressFilePath = string.Empty;

		/// <summary>
		/// ファイルの圧縮を行う
		/// </summary>
		public void Compress()
		{
            LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.Method_Start);
            // It starts as null so the finally block calls Uninitialize only when a compressor was
            // actually created.
            DotNetZipCompressor dnc = null;
			try
			{
				// One list may be empty as long as the other has entries.
				if (string.IsNullOrEmpty(OutputCompressFilePath) || (InputCompressDirectoryPathList.Count == 0 && InputCompressFilePathList.Count == 0))
				{
					string logstr = "Compress Argument Error";
					LogWriterCS.Instance.WriteLog(LogLevel.ERROR, logstr);
					throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Compress);
				}

				dnc = new DotNetZipCompressor();
				// Initialize runs before the password is set and before entries are added, the
				// order used throughout this method.
				dnc.Initialize();
				dnc.Password = COMPRESS_PASSWORD;

				// ディレクトリに対してデータの圧縮を行う
				foreach (var dir in this.InputCompressDirectoryPathList)
				{
					dnc.AddDirectory(dir);
				}

				// ファイルに対してデータの圧縮を行う
				foreach (var file in this.InputCompressFilePathList)
				{
					dnc.AddFile(file);
				}

				// ファイル名を保存
				dnc.Save(this.OutputCompressFilePath);
			}
			catch (CompressException ce)
			{
				string logstr = "CompressData error.";
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, logstr);
				LogWriterCS.Instance.WriteLog(LogLevel.ERROR, ce.ToString());
				// The original CompressException is kept as the inner exception; other exception
				// types pass through unwrapped.
				throw new ServiceAppException(Errorlevel.Fatal, ErrorCode.Compress, logstr, ce);
			}
			finally
			{
				// This runs on success and on a compressor failure, but not after the
				// argument-error throw, because dnc is still null then.
				if (dnc != null) dnc.Uninitialize();
                LogWriterCS.Instance.WriteLog(LogLevel.TRACE, LogMessage.Method_End);
            }
		}
	}
}
