using System;

using System.Windows.Forms;

using System.Runtime.InteropServices;

using ServiceApp.Common.Data;

using ServiceApp.Common;

namespace YearAlbum.CustomControl
{
    /// <summary>
    /// WebBrowserのEventの定義
    /// </summary>
    [ComImport, System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden), System.Runtime.InteropServices.Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface DWebBrowserEvents2
    {
        /// <summary>
        /// ブラウザ要素のイベント
        /// </summary>
        [System.Runtime.InteropServices.DispId(271)]
        void NavigateError(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDisp,
            [System.Runtime.InteropServices.In] ref object Url,
            [System.Runtime.InteropServices.In] ref object targetFrameName,
            [System.Runtime.InteropServices.In] ref object statusCode,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool cancel);
    }
}
