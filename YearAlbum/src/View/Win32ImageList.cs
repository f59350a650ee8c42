/*
 * Exposes the comctl32 image-list drag functions and GetDesktopWindow as P/Invoke calls, so a drag
 * image can follow the cursor; the Win32 sequence is BeginDrag, DragEnter, repeated DragMove, then
 * DragLeave and EndDrag.
 */
using System;
using System.Runtime.InteropServices;

namespace YearAlbum.View
{
    /// <summary>
    /// ImageList ドラッグから拾ってくる
    /// </summary>
    public static class Win32ImageList
    {
        /// <summary>
        /// Takes a raw image-list handle such as ImageList.Handle; the hotspot offsets are measured
        /// from the image's top-left corner.
        /// </summary>
        [DllImport("comctl32.dll")]
        public static extern bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);

        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragEnter(IntPtr hwndLock, int x, int y);

        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragLeave(IntPtr hwndLock);

        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragMove(int x, int y);

        [DllImport("comctl32.dll")]
        public static extern void ImageList_EndDrag();

        [DllImport("comctl32.dll")]
        public static extern void ImageList_SetDragCursorImage(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);

        [DllImport("comctl32.dll")]
        public static extern void ImageList_SetIconSize(IntPtr himlTrack, int cx, int cy);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();
    }
}
