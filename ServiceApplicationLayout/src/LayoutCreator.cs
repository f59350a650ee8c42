/*
 * Picks a layout implementation by LayoutType and runs it on a BookInformation, logging begin and
 * end around the work. Initialize should be called before CreateLayout, because the image wrapper
 * it creates is handed to the layout; the logger it stores is static, so it is shared by every
 * LayoutCreator and read through Logger.
 */
using System;
using NorsaVex.Interfaces;
using ServiceApplication.Layout.Common;
using ServiceApplication.SchemaClasses.Compose;
using ServiceApplication.Wrapper.ImageLib;

namespace ServiceApplication.Layout
{
    public enum LayoutType
    {
        Tile,
        /// <summary>
        /// ComposeLayout has the same value as Tile, so it takes the Tile case in CreateLayout.
        /// </summary>
        ComposeLayout = Tile
    }

    /// <summary>レイアウト作成機能を提供します
    /// </summary>
    public class LayoutCreator
    {
        private static ILogWriterCS _logger;


        /// <summary>ロガーを取得します
        /// </summary>
        internal static ILogWriterCS Logger
        {
            get
            {
                // 初期化直後はnullです
                return _logger ?? NOPLogger.Instance;
            }
        }

        private BaseProcWrapper _baseProcWrapper;

        public void Initialize(ILogWriterCS log, string sdkCDllPath)
        {
            _logger = log;

            _baseProcWrapper = new BaseProcWrapper(sdkCDllPath);
        }

        /// <summary>レイアウトを作成します
        /// </summary>
        /// <param name="layoutType">レイアウトの種類</param>
        /// <param name="bookInformation">書籍情報</param>
        public void CreateLayout(LayoutType layoutType, BookInformation bookInformation)
        {
            Logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_BEGIN);
            //-------<書籍情報の入力チェック。>  -------
            if (bookInformation == null)
            {
                throw new ArgumentException("BookInformation is null.");
            }
            //-------</書籍情報の入力チェック。>-------

            ILayout layout = null;

            // Any value other than Tile or its alias throws, and then no END entry is logged.
            switch (layoutType)
            {
                case LayoutType.Tile:
                    var tileLayout = new TileLayout();
                    tileLayout.Initialize(Logger, _baseProcWrapper);
                    layout = tileLayout;
                    break;
                default:
                    throw new ArgumentException("Invalid layoutType.");
            }

            // The layout rewrites bookInformation in place; nothing is returned.
            layout.Create(bookInformation);

            Logger.WriteLog(LogLevel.INFO, LogMessage.COMMON_END);
        }
    }
}
