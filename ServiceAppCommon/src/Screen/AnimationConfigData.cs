/*
 * Enumerations for form transition animation style and direction, each with None at 0 as its
 * default, plus the direction of screen flow.
 */
namespace ServiceApp.Common.Screen
{
    public enum FormAnimationStyle
    {
        None = 0,
        Roll,
        Slide,
        Blend
    }
    public enum FormAnimationDirection
    {
        None = 0,
        Center,
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop,
        LeftTopToRightBottom,
        LeftBottomToRightTop,
        RightTopToLeftBottom,
        RightBottomToTopLeft
    }

    /// <summary>
    /// 見える新しいフォームの輸出入方法
    /// </summary>
    public enum ScreenFlowDirection
    {
        Previous,
        Next,
        /// <summary>
        /// past and Back equal Previous (0), and future and GoTo equal Next (1).
        /// </summary>
        past = Previous,
        Back = Previous,
        future = Next,
        GoTo = Next
    }
}
