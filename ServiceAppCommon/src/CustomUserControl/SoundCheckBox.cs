using ServiceApp.Common.Controller;

namespace ServiceApp.Common.CustomUserControl
{
	/// <summary>
	/// BitmapCheckBoxにSE再生機能を追加したコントロール
	/// </summary>
	public class SoundCheckBox : BitmapCheckBox
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// 変更時のフラグ
		/// </summary>
		private bool isOnClickEvent = true;

		#region コンストラクタ

		/// <summary>
		/// チェックボックスクラスのコンストラクタです。
		/// </summary>
		public SoundCheckBox()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		/// <summary>
		/// チェックボックスクラスのコンストラクタです。
		/// </summary>
		/// <param name="container">コンストラクタ</param>
		public SoundCheckBox(System.ComponentModel.IContainer container)
			: this()
		{
			///
			/// container のサポートが必要です。
			///
			container.Add(this);
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 変更時のフラグを設定及び取得します。
		/// </summary>
		public bool IsOnClickEvent
		{
			get
			{
				return this.isOnClickEvent;
			}
			set
			{
				this.isOnClickEvent = value;
			}
		}

		#endregion

		#region オーバーライド

		/// <summary>
		/// Click時にクリック音を出力します。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(System.EventArgs e)
		{
			// When the flag is off, both the click sound and the base click handling are skipped,
			// so Click handlers do not run either.
			if (this.IsOnClickEvent)
			{
				//ボタン押下効果音
				ControllerContainer.Instance().SoundController.Play(SoundType.ButtonSE);
				base.OnClick(e);
			}
		}

		#endregion

		#region イベントハンドル

		/// <summary>
		/// 本コンポーネントのイベントハンドルを現在のコンポーネントに追加します。
		/// </summary>
		/// <param name="obj">ボタンコントロール</param>
		public void RegistBitmapButtonEventHandle(ref SoundCheckBox obj)
		{
			// Passes the control on as its base type so that the base class registration can be
			// reused.
			BitmapCheckBox bubtn1 = (BitmapCheckBox)obj;
			RegistBitmapCheckBoxEventHandle(ref bubtn1);
		}

		#endregion

		#region リソース解放

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			//リソース開放
			if (disposing)
			{
				// The designer container may not exist if InitializeComponent never ran.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region コンポーネント デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
