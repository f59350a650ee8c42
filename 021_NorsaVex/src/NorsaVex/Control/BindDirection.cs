namespace NorsaVex.Control
{
    /// <summary>
    /// Members number from 0 in order, so an unset value reads as Horizontal.
    /// </summary>
    public enum BindDirection
    {
        Horizontal,
        Vertical,
    }
}
