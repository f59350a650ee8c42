/*
 * Variant of WaitCircle whose animation form is a WaitCircleForm4CartEntry built with a
 * BackgroundWorker passed in at construction; threading, blocking and closing all come from
 * WaitCircle.
 */
using System;
using System.Windows.Forms;
using TorneBex.Controller;
using TorneBex.Model;
using AlroBex.Utility;
using ServiceApp.Common.Controller;
using AlroBex.Core;
using ServiceApp.YAHomePC.Controller;
using ServiceApp.Common.Data;
using ServiceApp.Common.Exception;
using NorsaVex.Interfaces;
using NorsaVex.Log;
using System.ComponentModel;


namespace TorneBex.View
{
    /// <summary>
    /// ウエイトサークルフォームを表示し、
    /// 渡されたActionを実行する。
    /// </summary>
    class WaitCircle4CartEntry : WaitCircle
    {
        #region Field

        private BackgroundWorker _worker = null;

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="act"></param>
        /// <param name="worker"></param>
        public WaitCircle4CartEntry(Action act, BackgroundWorker worker)
            : base(act)
        {
            _worker = worker;
        }

        #endregion

        #region Protected Method

        /// <summary>
        /// ウエイトサークルフォームをCreate
        /// </summary>
        /// <returns></returns>
        protected override WaitCircleForm CreateWaitCircleForm()
        {
            // Runs on WaitCircle's animation thread during Show and hands over the worker stored
            // by the constructor.
            return new WaitCircleForm4CartEntry(_worker);
        }

        #endregion
    }
}
