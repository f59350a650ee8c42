/*
 * Three binding values; later names only alias the first two.
 */
namespace NorsaVex.Control
{
    public enum BindDirection
    {
        Horizontal,
        Vertical,
        Right,
        Center = Horizontal,
        Left = Vertical,
        D0 = Horizontal,
        D1 = Vertical,
    }
}
