/*
 * Declares the footer types that screens pick up by name. Most are empty subclasses that take a
 * fixed set of visible buttons from FooterScreenNone or FooterScreenNextBack. FooterScreen0501
 * adds a switch for the next button and FooterScreen0903 adds a fee indicator, while the edit
 * screens reuse EditFooterScreenBase unchanged.
 */
namespace YearAlbum.View
{
    // MainForm.CreateServiceScreen は画面ごとに FooterScreen<画面ID> を名前で生成する。
    // 専用のフッターを持たない画面のフッター。

    /// <summary>フッター非表示の画面（MainForm.HideFooter）用</summary>
    public class FooterScreenNone : FooterScreenBase
    {
        protected override BtnVisibleEnum ButtonVisibleSetting
        {
            get { return BtnVisibleEnum.None; }
        }
    }

    public class FooterScreen0112 : FooterScreenNone { }
    public class FooterScreen0113 : FooterScreenNone { }
    public class FooterScreen0114 : FooterScreenNone { }
    public class FooterScreen0902 : FooterScreenNone { }
    public class FooterScreen1215 : FooterScreenNone { }

    /// <summary>「次へ」「戻る」だけのフッター</summary>
    public class FooterScreenNextBack : FooterScreenBase
    {
        protected override BtnVisibleEnum ButtonVisibleSetting
        {
            // The flags combine with a bitwise or, so this footer shows exactly the next and back
            // buttons and no others.
            get { return BtnVisibleEnum.BtnNextVisible | BtnVisibleEnum.BtnBackVisible; }
        }
    }

    public class FooterScreen0141 : FooterScreenNextBack { }
    public class FooterScreen0301 : FooterScreenNextBack { }
    public class FooterScreen0320 : FooterScreenNextBack { }
    public class FooterScreen0401 : FooterScreenNextBack { }
    public class FooterScreen0601 : FooterScreenNextBack { }

    /// <summary>完成品プレビュー：プレビュー出力が終わるまで「次へ」は押せない</summary>
    public class FooterScreen0501 : FooterScreenNextBack
    {
        public FooterScreen0501()
        {
            // Because the button starts disabled, the owning screen has to call
            // SetEnableNextButton(true) itself; nothing here enables it again.
            SetEnableNextButton(false);
        }

        /// <summary>
        /// 「次へ」ボタンの有効・無効を設定します
        /// </summary>
        public void SetEnableNextButton(bool value)
        {
            btnNext.Enabled = value;
            // Update repaints any invalid area at once, so the new button state is visible even
            // while the UI thread stays busy.
            Update();
        }
    }

    /// <summary>コピー画面：「戻る」と料金表示</summary>
    public class FooterScreen0903 : FooterScreenBase
    {
        public FooterScreen0903()
        {
            // Turning the indicator on in the constructor shows the fee area from the start, and
            // its value changes only when UpdateFooter is called.
            VisibleFeeIndicator = true;
        }

        protected override BtnVisibleEnum ButtonVisibleSetting
        {
            get { return BtnVisibleEnum.BtnBackVisible; }
        }

        /// <summary>
        /// ページ数が決まった後に料金表示を更新する
        /// </summary>
        public void UpdateFooter()
        {
            UpdateFeeIndicator();
        }
    }

    // 編集画面はプレビューボタンの編集フッター
    public class FooterScreen0704 : EditFooterScreenBase { }
    public class FooterScreen0705 : EditFooterScreenBase { }
    public class FooterScreen0801 : EditFooterScreenBase { }
    public class FooterScreen0807 : EditFooterScreenBase { }
}
