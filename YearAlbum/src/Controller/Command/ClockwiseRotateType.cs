/*
 * Each value doubles as a clockwise angle in degrees: Right is 90 and Left is 270, and R90 and
 * R270 are aliases for them.
 */
namespace YearAlbum.Controller.Command
{
    /// <summary>
    /// 時計回転ハンドラがどのキーで発火したかの識別情報
    /// </summary>
    enum ClockwiseRotateType
    {
        /// <summary>回転角度を計算する際の初期値として使われている（要は意味のない値）</summary>
        None = 0,
        /// <summary>左回転（反時計回り）</summary>
        Left = 270,
        /// <summary>右回転（時計回り）</summary>
        Right = 90,
        R90 = Right, R270 = Left,
    }
}
