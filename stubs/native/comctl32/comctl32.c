/* Stands in for comctl32.dll under Mono: the image-list drag calls of YearAlbum's thumbnail drag
   (PageScreen0801, ThumbnailSelector4PageSelect). No drag image is drawn; each call succeeds. */
typedef int BOOL;
typedef void *HANDLE;

BOOL ImageList_BeginDrag(HANDLE list, int index, int dx, int dy) { return 1; }
BOOL ImageList_DragEnter(HANDLE lock, int x, int y) { return 1; }
BOOL ImageList_DragMove(int x, int y) { return 1; }
BOOL ImageList_DragShowNolock(BOOL show) { return 1; }
BOOL ImageList_DragLeave(HANDLE lock) { return 1; }
void ImageList_EndDrag(void) { }
