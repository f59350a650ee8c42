/*
 * Initializes the class library by calling CommonData.GetInstance once up front; the returned
 * instance is discarded.
 */
using ServiceApp.Common.Controller;
using ServiceApp.Common.Data;

namespace ServiceApp.Common.Controller
{
    /// <summary>
    /// クラスライブラリの初期化を行う
    /// </summary>
    public class ServiceAppClassLib
    {
        /// <summary>
        /// クラスライブラリの初期化処理
        /// </summary>
        public static void Initialize()
        {
            CommonData.GetInstance();
        }
    }
}
