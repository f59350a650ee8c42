/*
 * Three preview modes; the aliases map to Default (0) or Manual (2).
 */
namespace NorsaVex.Control
{
    public enum PreviewMode
    {
        Default,
        Auto,
        Manual,
        Unknown = Default,
        None = Default,
        DoublePage = Manual,
        Book = Manual,
        Sample = Manual,
    }
}
