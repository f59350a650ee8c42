/*
 * Seven page kinds, 0 to 6, plus aliases that reuse their numbers.
 */
namespace NorsaVex.Control
{
    public enum PageType
    {
        FrontCover,
        Title,
        Middle,
        Colophon,
        BackCover,
        ThinPaper,
        Spine,
        /// <summary>
        /// Front and FrontLeft both equal 0.
        /// </summary>
        Front = FrontCover,
        FrontLeft = FrontCover,
        Back = BackCover,
        BackFront = BackCover,
        MiddleTitle = Middle,
        Thin = ThinPaper,
    }
}
