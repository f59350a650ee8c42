/*
 * Maps each error code to a severity level and a cause category that are declared as attributes on
 * the enum members. The first call to either extension method triggers the static constructor,
 * which reads those attributes once by reflection and fills two lookup tables. ToErrorLevel and
 * ToErrorType then answer from those tables without further reflection. Each member declared in
 * ErrorCode carries both an ErrorLevel and an ErrorType attribute, so either method works for any
 * declared code; an undeclared numeric value cast to ErrorCode has no entry. For example, DiskFull
 * resolves to Warning and System.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NorsaVex.Interfaces
{
    /// <summary>
    /// エラーの種類
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public sealed class ErrorLevelAttribute : Attribute
    {
        /// <summary>
        /// 所属している分類番号
        /// </summary>
        public ErrorLevel Value { get; private set; }

        /// <summary>
        /// ErrorLevelAttributeクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="value">分類番号</param>
        public ErrorLevelAttribute(ErrorLevel value)
        {
            // The value is fixed at construction; the extension class reads it back through its
            // cache rather than querying attributes on each call.
            Value = value;
        }
    }

    /// <summary>
    /// エラーの種類
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public sealed class ErrorTypeAttribute : Attribute
    {
        /// <summary>
        /// 所属している分類番号
        /// </summary>
        public ErrorType Value { get; private set; }

        /// <summary>
        /// ErrorTypeAttributeクラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="value">分類番号</param>
        public ErrorTypeAttribute(ErrorType value)
        {
            // Set only here; as with the level attribute, the value is read through the extension
            // class cache after the one-time reflection pass.
            Value = value;
        }
    }

    /// <summary>
    /// ErrorCode拡張   
    /// </summary>
    public static class ErrorCodeExtensions
    {
        //各ErrorCodeのアトリビュートの情報をキャッシュしておくためのフィールド
        private static Dictionary<ErrorCode, ErrorLevelAttribute> errorLevelCache;
        /// <summary>
        /// Both dictionaries are written only by the static constructor and only read afterwards.
        /// Keys are enum values, so two members sharing one numeric value would collide when the
        /// dictionaries are built.
        /// </summary>
        private static Dictionary<ErrorCode, ErrorTypeAttribute> errorTypeCache;

        /// <summary>
        /// Runs once, before the first call to either extension method. If it throws, for instance
        /// on a duplicate key, every later use of this class fails with a
        /// TypeInitializationException that wraps the original error.
        /// </summary>
        static ErrorCodeExtensions()
        {
            //キャッシュ構築
            var type = typeof(ErrorCode);
            // GetFields returns the enum members as public static fields and also the enum's
            // instance value field, whose type is the underlying uint; the FieldType filter keeps
            // only the members. SelectMany pairs each member's value with each of its attributes,
            // and the lookup groups those pairs by attribute class. For Network this gives one
            // pair in the ErrorTypeAttribute group and one in the ErrorLevelAttribute group.
            // Attribute classes other than these two form groups that are ignored.
            var dict = type.GetFields()
                .Where(fieldInfo => fieldInfo.FieldType == type)
                .SelectMany(fieldInfo => fieldInfo.GetCustomAttributes(false), (fieldInfo, Attribute) => new { ErrorCode = (ErrorCode)fieldInfo.GetValue(null), Attribute = Attribute })
                .ToLookup(errorCode => errorCode.Attribute.GetType());

            // Indexing a lookup with a missing key yields an empty sequence, so if no member had
            // this attribute the result would be an empty dictionary, not an exception.
            // AllowMultiple = false on the attribute keeps each member to one entry per group, so
            // ToDictionary sees each code once; for DiskFull the entry holds Warning.
            errorLevelCache = dict[typeof(ErrorLevelAttribute)].ToDictionary(errorCode => errorCode.ErrorCode, errorCode => (ErrorLevelAttribute)errorCode.Attribute);
            // Built the same way as the level cache; for DiskFull the entry holds System, for
            // Unknown it holds ErrorType.Unknown.
            errorTypeCache = dict[typeof(ErrorTypeAttribute)].ToDictionary(errorCode => errorCode.ErrorCode, errorCode => (ErrorTypeAttribute)errorCode.Attribute);

        }

        /// <summary>
        /// 種類を判断
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <returns>エラーレベル</returns>
        public static ErrorLevel ToErrorLevel(this ErrorCode errorCode)
        {
            // Uses the dictionary indexer, so a code with no entry, such as a numeric value
            // outside the declared members cast to ErrorCode, throws KeyNotFoundException instead
            // of returning a default level. Unknown maps to Fatal.
            return errorLevelCache[errorCode].Value;
        }

        /// <summary>
        /// エラー種別を判断
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <returns>エラー種別</returns>
        public static ErrorType ToErrorType(this ErrorCode errorCode)
        {
            // Same lookup rule as ToErrorLevel: a code without an entry throws
            // KeyNotFoundException; Internal maps to Program.
            return errorTypeCache[errorCode].Value;
        }
    }

    /// <summary>
    /// エラーコード(※概ねISO7月API準拠/APIリリース次第差し替え)
    /// </summary>
    public enum ErrorCode : uint
    {

        /// <summary>
        /// 通信異常                   (サーバとの通信発生・プレビュー処理)
        /// </summary>
        [ErrorType(ErrorType.System)]
        [ErrorLevel(ErrorLevel.Fatal)]
        Network = 1,

        /// <summary>
        /// 入出力異常                 (ディスク読み取り、ディレクトリ読み取り)
        /// </summary>
        [ErrorLevel(ErrorLevel.Fatal)]
        [ErrorType(ErrorType.System)]
        IO = 2,

        /// <summary>
        /// メモリ不足                 (メモリ獲得エラー)
        /// </summary>
        [ErrorLevel(ErrorLevel.Fatal)]
        [ErrorType(ErrorType.System)]
        Memory = 3,

        /// <summary>
        /// 環境異常                   (TD在りき。ODのみのantprinterインストなしなど)
        /// </summary>
        [ErrorLevel(ErrorLevel.Error)]
        [ErrorType(ErrorType.Application)]
        EnvironmentIBase = 4,

        /// <summary>
        /// 環境異常(OutputGenerator)  (ODの.NETインストールなしなど)
        /// </summary>
        [ErrorType(ErrorType.Application)]
        [ErrorLevel(ErrorLevel.Error)]
        EnvironmentOutputGenerator = 5,

        /// <summary>
        /// 環境異常(LabOutput)        (ODの.NETインストールなしなど)
        /// </summary>
        [ErrorType(ErrorType.Application)]
        [ErrorLevel(ErrorLevel.Error)]
        EnvironmentLabOutputPlugin = 6,

        /// <summary>
        /// プログラム内部異常(キャッチされないSystemErrorなど)
        /// </summary>
        [ErrorType(ErrorType.Program)]
        [ErrorLevel(ErrorLevel.Error)]
        Internal = 7,

        /// <summary>
        /// XML異常(bookinfo.xml)      (参照不可、XXML不窮合)
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        InvalidBookInfomationXML = 8,

        /// <summary>
        /// XML異常(outputinfo.xml)    (参照不可、XXML不窮合)
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        InvalidOutputInfomationXML = 9,

        /// <summary>
        /// XML異常(テンプレート)    (参照不可、XXML不窮合)
        /// </summary>
        [ErrorLevel(ErrorLevel.Warning)]
        [ErrorType(ErrorType.Service)]
        InvalidProductTemplate = 10,

        /// <summary>
        /// 画像異常(IOたるんイメージ,Filecom,Antとは異なる)
        /// </summary>
        [ErrorLevel(ErrorLevel.Warning)]
        [ErrorType(ErrorType.Service)]
        BrokenImage = 11,

        /// <summary>
        /// レンダリング異常   (レンダ失敗、空axk)
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        FailedRender = 12,

        /// <summary>
        /// 帳合失敗                   (複数プリントでの一ページ目の生成など)
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        FailedOutput = 13,

        /// <summary>
        /// 出力フォルダアクセス失敗   (空き容量、フォルダアクセス不可)
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        FailAccessOutputFolder = 14,

        /// <summary>
        /// XML異常(orderinfo.xml)     (参照不可、XXML不窮合)
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        InvalidOrderInfomationXML = 15,

        /// <summary>
        /// 対象ファイルが無い場合（レンダ、帳合、印刷前、印刷後で使用）
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        RenderFileNotFound = 16,

        /// <summary>
        /// 領収書印刷印刷エラー
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        ReceiptPrintError = 17,

        /// <summary>
        /// TDPrintLib接続エラー
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        ConnectServerError = 18,

        /// <summary>
        /// FTPUpload処理エラー
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        FTPUploadError = 19,

        /// <summary>
        /// レンダリングタイムオーバー
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        TimeOverError = 20,

        /// <summary>
        /// マーケティングログの出力失敗
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        SendMarketingLogError = 21,

        /// <summary>
        /// ライセンスエラー/期限切れ
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        LicenseError = 22,

        /// <summary>
        /// プリンター未検出
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        PrinterNotFound = 23,

        /// <summary>
        /// 印刷失敗
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        PrintFailed = 24,

        /// <summary>
        /// ファイルコピー失敗
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        CopyFailed = 25,

        /// <summary>
        /// DLL無し
        /// </summary>
        [ErrorType(ErrorType.Application)]
        [ErrorLevel(ErrorLevel.Fatal)]
        DllNotFound = 26,

        /// <summary>
        /// LoadControl
        /// </summary>
        [ErrorType(ErrorType.Application)]
        [ErrorLevel(ErrorLevel.Fatal)]
        LoadControl = 27,

        /// <summary>
        /// メモリー不足
        /// </summary>
        [ErrorLevel(ErrorLevel.Fatal)]
        [ErrorType(ErrorType.System)]
        OutOfMemory = 28,

        /// <summary>
        /// ディスク空き領域不足
        /// </summary>
        [ErrorType(ErrorType.System)]
        [ErrorLevel(ErrorLevel.Warning)]
        DiskFull = 29,

        /// <summary>
        /// ログイン認証キーエラー
        /// </summary>
        [ErrorLevel(ErrorLevel.Warning)]
        [ErrorType(ErrorType.Service)]
        LoginCredentials = 30,

        /// <summary>
        /// フォトブック格納庫容量不足
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        StorageFull = 31,

        /// <summary>
        /// シャットダウン
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        Shutdown = 32,

        /// <summary>
        /// 画像処理エラー
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        ImageProc = 33,
        /// <summary>
        /// オーダー読み込みエラー
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        LoadOrder = 34,
        /// <summary>
        /// ファイル読み書きエラー
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        FileIO = 35,
        /// <summary>
        /// ネットワーク接続エラー
        /// </summary>
        [ErrorType(ErrorType.Service)]
        [ErrorLevel(ErrorLevel.Warning)]
        NetworkConnect = 36,

        /// <summary>
        /// 不明なエラー
        /// </summary>
        [ErrorLevel(ErrorLevel.Fatal)]
        [ErrorType(ErrorType.Unknown)]
        Unknown = 0xffffffff,
    }

    /// <summary>
    /// エラー種別
    /// </summary>
    public enum ErrorLevel : uint
    {
        /// <summary>
        /// 警告
        /// </summary>
        Warning = 0,

        /// <summary>
        /// エラー
        /// </summary>
        Error = 1,

        /// <summary>
        /// 異常
        /// </summary>
        Fatal = 0xffffffff
    }

    /// <summary>
    /// エラー起因
    /// </summary>
    public enum ErrorType : uint
    {
        /// <summary>
        /// システム
        /// </summary>
        System = 1,

        /// <summary>
        /// アプリケーション
        /// </summary>
        Application = 2,

        /// <summary>
        /// プログラム
        /// </summary>
        Program = 3,

        /// <summary>
        /// サービス
        /// </summary>
        Service = 4,

        /// <summary>
        /// 不明
        /// </summary>
        Unknown = 0xffffffff,
    }
}
