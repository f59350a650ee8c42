/*
 * Configures a footer bar that shows the back-info, info, help, page-guide and Next2 buttons and
 * turns on the back-to-top option.
 */
using System;
using System.Windows.Forms;
using NORSAVEX.YearAlbum.Properties;
using ServiceApp.Common.CustomUserControl;
using ServiceApp.Common.Screen;
using YearAlbum.Controller;
using YearAlbum.Model;

namespace YearAlbum.View
{
    /// <summary>
    /// 0303 Cover Print Type Selection
    /// </summary>
    public partial class FooterScreen0303 : FooterScreenBase
    {
        protected override BtnVisibleEnum ButtonVisibleSetting
        {
            get
            {
                // The button flags are combined into one mask with bitwise OR, so adding or
                // removing a button means adding or removing one flag here.
                return (BtnVisibleEnum.BackInfo | BtnVisibleEnum.Info | BtnVisibleEnum.Help | BtnVisibleEnum.PageGuide | BtnVisibleEnum.Next2);
            }
        }
        public FooterScreen0303()
        {
            InitializeComponent();
            IsShowBack2Top = true;
        }
    }
}
