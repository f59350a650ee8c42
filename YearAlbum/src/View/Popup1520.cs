/*
 * Full-screen text entry popup around a text input control that is created in Initalize, not in
 * the designer code. Call Initalize before showing the popup or using OutPutString, InPutString or
 * MaxInputTextLength, since all of them dereference that control. On load the popup fixes its
 * size, centres itself on the screen's working area and places the control between the header line
 * and the footer. It refreshes the control once the parent form is shown, and disposing the popup
 * also disposes the control.
 */
using System;
using System.Drawing; 
using System.Windows.Forms;

using NorsaVex.Control;

using ServiceApp.Common.Exception;
using ServiceApp.Common.Screen;


namespace YearAlbum.View
{
    //***************************************
    //*
    //* 改版履歴
    //*
    //* 日付	   バージョン	変更点		備考
    //* 2011/03/28 1.0.0		新規作成    
    //*
    //***************************************

    public partial class Popup1520 : AlroBexPopupFullScreenBase
    {
            public override string ScreenID
            {
                get { return "1520"; }
           }

            public string OutPutString
            {
                // Reads the entered text straight from the control, so read it before the popup is
                // disposed, because the field is then set to null.
                get { return this.textInputCtrl.InputString; }
            }

            public string InPutString
            {
                set { this.textInputCtrl.DefaultText = value; }
            }

            public int MaxInputTextLength
            {
                // Overrides the limits Initalize took from settings, so set it after Initalize;
                // for example, 20 gives 20 for the length and edit limits and 30 displayable
                // characters.
                set {
                     this.textInputCtrl.MaxLength = value;
                     this.textInputCtrl.MaxEditChar = value;
                     this.textInputCtrl.MaxTextDisplayChar = value+10;
                    
                }
            }

            public Popup1520()
            {
                InitializeComponent();
                // Selects the base class's Select button layout and title image, then moves the
                // inherited title and footer pictures to fixed positions.
                this.Button = AlroBexPopupFullScreenBase.ButtonType.Select;
                this.PopupTitleNamePicPath = Popup1520Setting.Default.pic_TxtTitleInputCmt_ImagePath;
                this.picPopupTitleName.Location = new Point(8, 10);
                this.picPopupFooter.Location = new Point(0, 684);
            }

            /// <summary>
            /// ポップアップ内のコンポーネントの配置位置を調整
            /// </summary>
            private void AdjustPopupControls()
            {

                // 中央揃え
                this.textInputCtrl.Left = (this.Width - this.textInputCtrl.Width) / 2;
                // Centres the control vertically in the band between the bottom of the line image
                // and the top of the footer; for example, with height 742, control height 400, the
                // line at 60 with height 10 and footer height 58, the band runs from 70 to 684 and
                // Top is (742-400-60-10-58)/2+70 = 177.
                this.textInputCtrl.Top = ((this.Height - textInputCtrl.Height) -
                Popup1520Setting.Default.pic_BgPopupLine_Location.Y -
                Popup1520Setting.Default.pic_BgPopupLine_Size.Height -
                Popup1520Setting.Default.pic_BgPopupFullFooter_Height) / 2 +
                Popup1520Setting.Default.pic_BgPopupLine_Location.Y +
                Popup1520Setting.Default.pic_BgPopupLine_Size.Height;

            }

            /// <summary>
            /// 初期化
            /// </summary>
            public void Initalize()
            {
                try
                {
                    NorsaVex.Log.LogWriterCS logger = NorsaVex.Log.LogWriterCS.Instance;
                    // The boot-data language ID is converted to int for the control's constructor;
                    // a value Convert cannot turn into an int throws here and is not caught below.
                    int languageID = Convert.ToInt32(
                        Model.ServiceData.GetInstance().CommonData.BootData.LanguageID);             

                    this.textInputCtrl = new NorsaVex.Control.TextInputControl(
                        languageID,
                        (NorsaVex.Interfaces.ILogWriterCS)logger);

                    this.textInputCtrl.AlphabetaNumberSymbol = Popup1520Setting.Default.textInputCtrl_AlphabetaNumberSymbol;
                    this.textInputCtrl.BackColor = Popup1520Setting.Default.textInputCtrl_BackColor;
                    this.textInputCtrl.BoilerPlate = Popup1520Setting.Default.textInputCtrl_BoilerPlate;

                    this.textInputCtrl.Hiragana = Popup1520Setting.Default.textInputCtrl_Hiragana;
                    this.textInputCtrl.Katakana = Popup1520Setting.Default.textInputCtrl_Katakana;
                    this.textInputCtrl.Location = Popup1520Setting.Default.textInputCtrl_Location;
                    this.textInputCtrl.Name = Popup1520Setting.Default.textInputCtrl_Name;
                    this.textInputCtrl.Number = Popup1520Setting.Default.textInputCtrl_Number;
                    this.textInputCtrl.Size = Popup1520Setting.Default.textInputCtrl_Size;

                    this.textInputCtrl.MaxLength = Popup1520Setting.Default.textInputCtrl_MaxLength;
                    this.textInputCtrl.MaxCategory = Popup1520Setting.Default.textInputCtrl_MaxCategory;
                    this.textInputCtrl.MaxSentence = Popup1520Setting.Default.textInputCtrl_MaxSentence;
                    this.textInputCtrl.MaxEditChar = Popup1520Setting.Default.textInputCtrl_MaxEditChar;
                    this.textInputCtrl.MaxTextDisplayChar = Popup1520Setting.Default.textInputCtrl_MaxTextDisplayChar;
                    this.textInputCtrl.CurrentDisplay =
                        (NorsaVex.Control.DisplayCode)Popup1520Setting.Default.textInputCtrl_CurrentDisplay;

                    // The control is placed inside the background picture, and the disposal hook
                    // is added only after the control exists.
                    this.picPopupFullBg.Controls.Add(this.textInputCtrl);
                    this.Disposed += new EventHandler(this.Popup1520_Disposed);
                }
                catch (NorsaVex.Control.TextInputControlException tice)
                {
					// Only creation errors from the input control are wrapped as fatal; other
					// exceptions leave the method unchanged.
					throw new ServiceAppException(Errorlevel.FATALERROR, ErrorCode.COMMON_ERROR, "TextInputControl Create Error.", tice);
                }
            }

            //ポップアップのコントロールが破棄された時に呼ばれるイベント
            private void Popup1520_Disposed(object sender, EventArgs e)
            {
                //OutpuStringを読み込んだ後でのTextInputControlの解放を再度かける（無理やり）
                if (this.textInputCtrl != null)
                {
                    this.textInputCtrl.Dispose();
                    // Nulling the field makes a later Disposed call skip a second Dispose.
                    this.textInputCtrl = null;
                }
            }

            /// <summary>
            /// ポップアップ画面読込時
            /// </summary>
            private void Popup1520_Load(object sender, System.EventArgs e)
            {

                // ポップアップ自身のサイズ、座標を設定する(TextInputCtrlのサイズと連動)
                this.Size = new Size(1010, 742);
                // ポップアップ画面を画面中央に表示させる(X座標)
                this.Location = new Point(
                    (Screen.GetWorkingArea(this).Width - this.Width) / 2,
                    (Screen.GetWorkingArea(this).Height - this.Height) / 2);

                // ポップアップ内のコンポーネントの位置を調整する
                this.AdjustPopupControls();

                // 親画面の表示後に表示させたいものは、↓を使いましょう
                if (this.ParentForm != null)
                {
                    // A handler is added on each load; the refresh runs once the parent form is
                    // shown, and is skipped when the popup has no parent form at load time.
                    this.ParentForm.Shown += (sender2, e2) =>
                    {
                        //OCi側のRefreshメソッドを呼ぶ：TextInputControlを再描画するメソッド(こいつを呼ばないと画面が見えなくなる)
                        this.textInputCtrl.Refresh();
                    };
                }
            }
    }
}
