/* Stands in for gdi32.dll's DeleteObject under Mono, which the Bitmap* controls of ServiceApp.Common
   call on the handles of Bitmap.GetHbitmap. libgdiplus (Mono's gdi32 mapping) has no DeleteObject;
   its "HBITMAP" is a copied GpBitmap, so deleting it is disposing that image. */
#include <dlfcn.h>

typedef int BOOL;

BOOL DeleteObject(void *object)
{
    static int (*dispose)(void *);
    if (!dispose) {
        void *gdiplus = dlopen("libgdiplus.so.0", RTLD_LAZY);
        if (gdiplus) *(void **)&dispose = dlsym(gdiplus, "GdipDisposeImage");
    }
    return object && dispose && dispose(object) == 0;
}
