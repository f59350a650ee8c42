/*
 * A bitmap button that asks the shared sound controller to play the button sound effect on every
 * click, then runs the base click handling. DoClick lets code raise the same click, sound
 * included, without any user input.
 */
using System;
using System.ComponentModel;
using ServiceApp.Common.Controller;

namespace ServiceApp.Common.CustomUserControl
{
    /// <summary>
    /// サウンドボタンクラス
    /// </summary>
    public class SoundButton : BitmapButton
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SoundButton()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// クリックイベントをオーバーライドする。
        /// </summary>
        /// <param name="e">イベント引数。</param>
        protected override void OnClick(EventArgs e)
        {
            // サウンドを再生します
            ControllerContainer.Instance().SoundController.Play(SoundType.ButtonSE);

            // 基底クラスを呼び出す
            base.OnClick(e);
        }

        /// <summary>
        /// Goes through OnClick, so a click raised from code plays the sound and raises Click just
        /// as a user click does.
        /// </summary>
        public void DoClick(EventArgs e)
        {
            this.OnClick(e);
        }

        public void RegistBitmapButtonEventHandle(ref SoundButton obj)
        {
            // A ref argument must match the parameter type exactly, so the button is passed
            // through a BitmapButton local. Anything the base method assigns to that local does
            // not reach obj.
            BitmapButton objBitmapButton = obj;
            base.RegistBitmapButtonEventHandle(ref objBitmapButton);
        }
            #region コンポーネントデザイナで生成されたコード
            /// <summary>
            /// 必要なデザイナ変数です。
            /// </summary>
            private System.ComponentModel.IContainer components;

            /// <summary>
            /// 使用されているリソースをすべてクリーンアップします。
            /// </summary>
            /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
            protected override void Dispose( bool disposing )
            {
                if( disposing  )
            {
                if (components != null) components.Dispose();
            }
                base.Dispose( disposing );
            }

            /// <summary>
            /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
            /// コード エディタで変更しないでください。
            /// </summary>
            private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
        }
            #endregion

    }

}
