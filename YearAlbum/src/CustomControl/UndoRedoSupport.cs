/*
 * Declares COM interop interfaces for a hosted browser control: IAuthenticate for login
 * credentials, IServiceProvider for looking up host services by GUID, and IDocHostUIHandler for
 * overriding menus, UI, keys, URLs, drop targets and data objects. A host object implements them
 * and COM queries it for them; nothing here implements them. Within this namespace the local
 * IServiceProvider hides the System.IServiceProvider that the using directive imports.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ServiceApp.Common;


namespace YearAlbum.CustomControl
{
    /// <summary>
    /// The Guid must equal the COM interface ID exactly, because QueryInterface matches on that
    /// value; with a mismatch the browser never finds the implementation.
    /// </summary>
    [ComImport, System.Runtime.InteropServices.Guid("79EAC9D0-BAF9-11CE-8C82-00AA004BA90B"), System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAuthenticate
    {
        /// <summary>
        /// PreserveSig returns the raw HRESULT as an int, so an implementer returns 0 for success
        /// instead of throwing; the handle and credential arguments are raw pointers, so no string
        /// marshaling happens for them.
        /// </summary>
        [System.Runtime.InteropServices.PreserveSig]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int Authenticate(ref IntPtr phwnd, ref IntPtr pszUsername, ref IntPtr pszPassword);
    }

    [ComImport, System.Runtime.InteropServices.Guid("6d5140c1-7436-11ce-8034-00aa006009fa"), System.Runtime.InteropServices.ComVisible(false), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServiceProvider
    {
        /// <summary>
        /// Returns an HRESULT; on success ppvObject holds an interface pointer for riid, and as an
        /// out parameter it must be assigned even on failure.
        /// </summary>
        [System.Runtime.InteropServices.PreserveSig]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject);
    }

    /// <summary>
    /// Deriving from IUnknown means methods are called by vtable slot, so the declaration order
    /// below must match the COM definition; moving or removing a member makes the browser call the
    /// wrong method.
    /// </summary>
    [ComImport, System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden), System.Runtime.InteropServices.Guid("BD3F23C0-D43E-11CF-893B-00AA00BDCE1A"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    interface IDocHostUIHandler
    {
        /// <summary>
        /// Returning 0 (S_OK) tells the browser the host handled the menu; 1 (S_FALSE) lets the
        /// browser show its own.
        /// </summary>
        [System.Runtime.InteropServices.PreserveSig]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int ShowContextMenu(uint dwID, ref Com.POINT ppt, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pcmdtReserved, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pdispReserved);

        /// <summary>
        /// Without PreserveSig, a normal return becomes success and a thrown exception becomes a
        /// failure HRESULT, so the void members below report errors by throwing.
        /// </summary>
        void GetHostInfo(ref Com.DOCHOSTUIINFO pInfo);

        [System.Runtime.InteropServices.PreserveSig]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int ShowUI(
		        uint dwID,
            [System.Runtime.InteropServices.In]
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		        object pActiveObject,
               [System.Runtime.InteropServices.In]
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		        object pCommandTarget,
               [System.Runtime.InteropServices.In]
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		        object pFrame,
               [System.Runtime.InteropServices.In]
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		        object pDoc
            );

        void HideUI();

        void UpdateUI();

        void EnableModeless(int fEnable);

        void OnDocWindowActivate(int fActivate);

        void OnFrameWindowActivate(int fActivate);

        void ResizeBorder(
		        ref Com.RECTANGLE prcBorder,
		        int pUIWindow,
            int fFrameWindow
        );

        /// <summary>
        /// Returning 0 marks the keystroke as handled by the host; 1 lets the browser process it.
        /// </summary>
        [System.Runtime.InteropServices.PreserveSig]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int TranslateAccelerator(
		        ref Com.MESSAGAE lpMsg,
            ref Guid pguidCmdGroup,
            uint nCmdID
        );

        void GetOptionKeyPath(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		        ref string pchKey,
            uint dw
            );

        /// <summary>
        /// The host may substitute its own drop target through ppDropTarget; as an out parameter it
        /// must be assigned before returning, even if only to null.
        /// </summary>
        [System.Runtime.InteropServices.PreserveSig]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int GetDropTarget(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		        IDropTarget pDropTarget,
                [System.Runtime.InteropServices.Out]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		        out IDropTarget ppDropTarget
        );

        void GetExternal(
          [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		        out object ppDispatch
        );

        [System.Runtime.InteropServices.PreserveSig]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int TranslateUrl(
		        uint dwTranslate,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		        string pchURLIn,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		        ref string ppchURLOut
        );

        /// <summary>
        /// As with GetDropTarget, ppDORet must be assigned; returning 1 signals that no replacement
        /// data object is supplied.
        /// </summary>
        [System.Runtime.InteropServices.PreserveSig]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int FilterDataObject(
            [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		        IDataObject pDO,
                [System.Runtime.InteropServices.Out]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		        out IDataObject ppDORet
        );
    }
}
