/*
 * Runs an edit command as a fixed sequence of overridable steps: Execute calls the pre, main and
 * post steps in that order and stops with false at the first one that returns false.
 * CleanUpInrternal always runs afterwards. For auto-layout commands with undo recording on,
 * Execute captures undo information from the current page, TargetFrame and ScreenID before the pre
 * step. It pushes that information onto the undo stack only once the pre step succeeds. Callers
 * set TargetFrame and ScreenID, for example through SetProperty4Undo, before calling Execute.
 */
using System.Windows.Forms;
using NorsaVex.Log;
using NorsaVex.Interfaces;

using ServiceApp.Common.Data;
using ServiceApp.Common.Controller;

namespace YearAlbum.Controller.Command {
    /// <summary>
    /// 基本編集コマンド
    /// </summary>
    internal class BaseEditCommand : ICommand {

        /// <summary>アルバムデータ</summary>
        protected internal PhotoBook PhotoBook { get; private set; }
        /// <summary>Undoに記録をする時に使用するプロパティ</summary>
        public Frame TargetFrame { get; set; }
        public string ScreenID { get; set; }

        /// <summary>
        /// Undoスタック作成実行有無(true時に実行)
        /// </summary>
        public bool DoUndoStackPush { set { _doUndoStackPush = value; } }
        /// <summary>
        /// Defaults to true; the setter-only DoUndoStackPush lets a caller switch off undo
        /// recording for one command.
        /// </summary>
        protected bool _doUndoStackPush = true;

        /// <summary>
        /// Being private, this constructor leaves the PhotoBook constructor as the only way to
        /// create an instance.
        /// </summary>
        private BaseEditCommand() {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="photoBook">アルバムデータ</param>
        protected internal BaseEditCommand(PhotoBook photoBook) {
            this.PhotoBook = photoBook;
        }

        /// <summary>
        /// 実行メソッド
        /// </summary>
        public virtual bool Execute() {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTER);
            try {
                // Stays null unless this is an auto-layout command with recording on, and a null
                // value skips the push below.
                UndoInformation undoInfo = null;
                // オートレイアウトの場合
                if ((this is BaseAutoLayoutCommand) && _doUndoStackPush) {
                    // Undoスタックに保存したい情報が揃っているか
                    ulong targetId = (TargetFrame != null ? TargetFrame.FrameInstanceId : ulong.MaxValue);
                    // With no TargetFrame the id is ulong.MaxValue, and the information is taken
                    // before PreExecuteInrternal runs.
                    undoInfo = UndoController.CreateUndoInformation(PageSeeker.Instance.CurrenrtPage, targetId, ScreenID);
                }

                // 前処理
                if (!PreExecuteInrternal()) {
                    // A false return here means no undo entry is pushed and the main step never
                    // runs.
                    return false;
                }

                // Undoスタックに積む
                if (undoInfo != null) {
                    // Pushes against the photo book held by ServiceData, not against this
                    // command's PhotoBook property.
                    ServiceApp.Common.Controller.UndoController.PushUndoStack(Model.ServiceData.GetInstance().CommonData.PhotoBook, undoInfo, true);
                }

                // 処理本体
                if (!MainExecuteInrternal()) {
                    return false;
                }
                // 事後処理
                if (!PostExecuteInrternal()) {
                    return false;
                }
                return true;
            } finally {
                // 除去処理
                CleanUpInrternal();
                // Runs on every exit path, including false returns and exceptions, after
                // CleanUpInrternal.
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT);
            }
        }

        /// <summary>
        /// 前処理(本体処理前に通る)
        /// </summary>
        /// <returns></returns>
        protected internal virtual bool PreExecuteInrternal() {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTER);
            try {
                // Each default step returns true, so a subclass overrides only the steps it needs.
                return true;
            } finally {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT);
            }
        }

        /// <summary>
        /// 処理本体
        /// </summary>
        protected internal virtual bool MainExecuteInrternal() {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTER);
            try {
                return true;
            } finally {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT);
            }
        }

        /// <summary>
        /// 処理本体後に行われる処理
        /// </summary>
        protected internal virtual bool PostExecuteInrternal() {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTER);
            try {
                return true;
            } finally {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT);
            }
        }

        /// <summary>
        /// 後処理
        /// </summary>
        protected internal virtual void CleanUpInrternal() {
            LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.ENTER);
            // Empty by default; an override runs even when an earlier step failed or threw.
            try {
            } finally {
                LogWriterCS.Instance.WriteLog(LogLevel.DEBUG, LogMessage.EXIT);
            }
        }

        // プロパティを設定する
        /// <summary>
        /// Undoスタック用と操作ログ用のプロパティ設定を行う
        /// </summary>
        public void SetProperty4Undo(Frame targetFrame, string screenId) {
            // Only stores the values; no undo information is captured until Execute.
            TargetFrame = targetFrame;
            ScreenID = screenId;
        }
    }
}
