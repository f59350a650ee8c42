/*
 * Chooses whether a scrollbar has first and last buttons; values start at 1.
 */
namespace ServiceApp.Common.CustomUserControl
{
    public enum SCROLLBAR_STYLE
    {
        WithFirstAndLastButton = 1, NoFirstAndLastButton = 2
    }
}
