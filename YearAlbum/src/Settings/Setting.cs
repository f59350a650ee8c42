/*
 * A static pass-through. Default returns PopupConfigSetting.Default, and each nested class's
 * Default returns its like-named settings type's own Default, so no new instances are made.
 */
namespace YearAlbum
{
    /// <summary>The name View code uses for settings: PopupConfig's (Default) and two nested layout settings.</summary>
    internal static class Setting
    {
        public static PopupConfigSetting Default
        {
            get { return PopupConfigSetting.Default; }
        }

        internal static class DesignLayoutSelectorSetting
        {
            /// <summary>
            /// global:: is needed because, inside Setting, the name DesignLayoutSelectorSetting
            /// would resolve to this nested class itself.
            /// </summary>
            public static global::YearAlbum.DesignLayoutSelectorSetting Default
            {
                get { return global::YearAlbum.DesignLayoutSelectorSetting.Default; }
            }
        }

        internal static class PageListMatrixViewSetting
        {
            public static Setting_File.PageListMatrixViewSetting Default
            {
                get { return Setting_File.PageListMatrixViewSetting.Default; }
            }
        }
    }
}
