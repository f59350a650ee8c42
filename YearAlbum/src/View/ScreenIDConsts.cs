/*
 * Gives screen IDs alias names in three static classes. Every constant equals a ScreenDefinition
 * ID, so each naming style resolves to the same values.
 */
using System;

namespace YearAlbum.View
{
    /// <summary>
    /// 画面ID（用途名）。値は ScreenDefinition の画面ID
    /// </summary>
    public static class ScreenID
    {
        /// <summary>
        /// These are const, so each use compiles in the value; callers in other assemblies see a
        /// change only after they are rebuilt.
        /// </summary>
        public const String INFORMATION_DIALOG_1 = ScreenDefinition.ScreenIDI001;
        public const String ERROR_DIALOG_1 = ScreenDefinition.ScreenIDE001;
        public const String LOADING_1 = ScreenDefinition.ScreenID0321;
        public const String PLEASE_WAIT_AUTOLAYOUT = ScreenDefinition.ScreenIDI004;
        public const String START_SCREEN_0 = ScreenDefinition.ScreenID0141;
        /// <summary>ページ選択画面（ページ一覧 0601 のみ）</summary>
        public const String PAGE_SELECT_SCREEN_0 = ScreenDefinition.ScreenID0601;
        /// <summary>
        /// SEL and BLANK hold the same ID as PAGE_SELECT_SCREEN_0, so comparing IDs cannot tell
        /// these three apart.
        /// </summary>
        public const String PAGE_SELECT_SCREEN_SEL = ScreenDefinition.ScreenID0601;
        public const String PAGE_SELECT_SCREEN_BLANK = ScreenDefinition.ScreenID0601;
    }

    /// <summary>
    /// 画面ID（ID_ 付き）
    /// </summary>
    public static class ScreenIDConsts
    {
        public const String ID_0321 = ScreenDefinition.ScreenID0321;
        public const String ID_E001 = ScreenDefinition.ScreenIDE001;
        /// <summary>
        /// Same value as ScreenID.INFORMATION_DIALOG_1 and SCREEN_ID_POPUP_I001.
        /// </summary>
        public const String ID_I001 = ScreenDefinition.ScreenIDI001;
    }

    /// <summary>
    /// 画面ID（SCREEN_ID_ 付き）
    /// </summary>
    public static class ScreenIDConstants
    {
        public const String SCREEN_ID_0704 = ScreenDefinition.ScreenID0704;
        public const String SCREEN_ID_1521 = ScreenDefinition.ScreenID1521;
        public const String SCREEN_ID_POPUP_I001 = ScreenDefinition.ScreenIDI001;
    }
}
