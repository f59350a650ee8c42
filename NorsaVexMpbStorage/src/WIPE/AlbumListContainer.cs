/*
 * Plain holder for one album entry. Every property is a settable auto-property with no checks, and
 * CreateDateTime stays a string that is never parsed.
 */
namespace NorsaVex.MpbStorage.WIPE
{
    /// <summary>
    /// アルバム一覧の1件
    /// </summary>
    public class AlbumListContainer
    {
        public string AlbumId { get; set; }
        public string AlbumName { get; set; }
        public int AlbumSortIndex { get; set; }
        public string AlbumTopImage { get; set; }
        public string AlbumType { get; set; }
        public string CreateDateTime { get; set; }
    }
}
