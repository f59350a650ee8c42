using System.Runtime.InteropServices;

namespace YearAlbum.CustomControl
{
    /// <summary>
    /// COM import of IOleClientSite (oleidl.h). The members keep the native vtable order.
    /// </summary>
    [ComImport, Guid("00000118-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleClientSite
    {
        void SaveObject();
        void GetMoniker(uint dwAssign, uint dwWhichMoniker, [MarshalAs(UnmanagedType.Interface)] object ppmk);
        void GetContainer([MarshalAs(UnmanagedType.Interface)] object ppContainer);
        void ShowObject();
        void OnShowWindow(bool fShow);
        void RequestNewObjectLayout();
    }

    /// <summary>
    /// COM import of IOleObject (oleidl.h). Only its first vtable slot, SetClientSite, is called.
    /// </summary>
    [ComImport, Guid("00000112-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOleObject
    {
        void SetClientSite(IOleClientSite pClientSite);
    }
}
