/*
 * Supplies image paths for a folder tree view: checkbox states, expand and collapse arrows, three
 * text box backgrounds, and a full set of scroll bar pieces. The checkbox, arrow and text box
 * entries default to dedicated files in the FolderTreeView image folder. Every scroll bar entry
 * instead defaults to one shared icon16 placeholder. All values are read-only application
 * settings, fetched by name through the shared Default instance.
 */
using System.Configuration;
using System.Diagnostics;

namespace YearAlbum
{
    /// <summary>Layout and image settings read by the screen (application-scoped defaults).</summary>
    internal sealed class FolderTreeViewSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the only instance, so concurrent reads of these paths are serialized
        /// rather than racing on the first load.
        /// </summary>
        private static FolderTreeViewSetting defaultInstance = (FolderTreeViewSetting)ApplicationSettingsBase.Synchronized(new FolderTreeViewSetting());

        public static FolderTreeViewSetting Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Both scroll background entries share one default, so they differ only if configuration
        /// gives them distinct values.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string bg_scroll { get { return (string)this["bg_scroll"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string bg_scroll2 { get { return (string)this["bg_scroll2"]; } }
        /// <summary>
        /// These are the box images, and the two differ only by the _check suffix. Each has its own
        /// dedicated default file.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FolderTreeView\\box_normal.png")]
        public string box_normal { get { return (string)this["box_normal"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FolderTreeView\\box_normal_check.png")]
        public string box_normal_check { get { return (string)this["box_normal_check"]; } }
        /// <summary>
        /// The arrow pair for closed and open states; both defaults are dedicated files named after
        /// their properties.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FolderTreeView\\btn_arrow_close.png")]
        public string btn_arrow_close { get { return (string)this["btn_arrow_close"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FolderTreeView\\btn_arrow_open.png")]
        public string btn_arrow_open { get { return (string)this["btn_arrow_open"]; } }
        /// <summary>
        /// The scroll bar pieces come as c, d and n triplets, first for bar2 and then for bar. By
        /// default, every one of them resolves to the same placeholder path.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_bar2_c { get { return (string)this["btn_scroll_bar2_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_bar2_d { get { return (string)this["btn_scroll_bar2_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_bar2_n { get { return (string)this["btn_scroll_bar2_n"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_bar_c { get { return (string)this["btn_scroll_bar_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_bar_d { get { return (string)this["btn_scroll_bar_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_bar_n { get { return (string)this["btn_scroll_bar_n"]; } }
        /// <summary>
        /// Four arrow button triplets follow in alphabetical rather than spatial order: down, left,
        /// right and up. Each again defaults to the placeholder.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_down_c { get { return (string)this["btn_scroll_down_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_down_d { get { return (string)this["btn_scroll_down_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_down_n { get { return (string)this["btn_scroll_down_n"]; } }
        /// <summary>
        /// The left scroll arrow triplet, with the same placeholder default as the others.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_left_c { get { return (string)this["btn_scroll_left_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_left_d { get { return (string)this["btn_scroll_left_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_left_n { get { return (string)this["btn_scroll_left_n"]; } }
        /// <summary>
        /// The right scroll arrow triplet; its three keys differ from the left group only in the
        /// direction word.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_right_c { get { return (string)this["btn_scroll_right_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_right_d { get { return (string)this["btn_scroll_right_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_right_n { get { return (string)this["btn_scroll_right_n"]; } }
        /// <summary>
        /// The up scroll arrow triplet closes the scroll bar set. Replacing the placeholder means
        /// overriding all three entries, since they share no common key.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_up_c { get { return (string)this["btn_scroll_up_c"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_up_d { get { return (string)this["btn_scroll_up_d"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\Placeholder\\icon16.png")]
        public string btn_scroll_up_n { get { return (string)this["btn_scroll_up_n"]; } }
        /// <summary>
        /// Three text box backgrounds (gray, normal and orange), each with its own file in the
        /// FolderTreeView folder rather than the placeholder.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FolderTreeView\\txt_box_gray.png")]
        public string txt_box_gray { get { return (string)this["txt_box_gray"]; } }
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FolderTreeView\\txt_box_normal.png")]
        public string txt_box_normal { get { return (string)this["txt_box_normal"]; } }
        /// <summary>
        /// This is the last entry in the class. Adding a setting requires the same attribute triple
        /// and an indexer key equal to the new property name.
        /// </summary>
        [ApplicationScopedSetting, DebuggerNonUserCode, DefaultSettingValue("YearAlbum\\0\\Image\\FolderTreeView\\txt_box_orange.png")]
        public string txt_box_orange { get { return (string)this["txt_box_orange"]; } }
    }
}
