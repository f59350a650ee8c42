using System.Text;
using System.Windows.Forms;

namespace ServiceApp.Common.CustomUserControl
{
	/// <summary>
	/// プロジェクト独自のLabel
	/// </summary>
	public class CustomLabel : AntiAliasLabel
	{
		#region プロパティ
		/// <summary>
		/// パスワードに表示する文字
		/// </summary>
		public char PasswordChar { get; set; }

		/// <summary>
		/// テキストデータ
		/// </summary>
		/// <remarks>Textプロパティで値を返すときに、PasswordCharに「\0」以外の文字が設定されて、PasswordStyleプロパティがTrueの場合に表示文字がPasswordCharに変換されてしまうため、独自実装とした。</remarks>
		public override string Text
		{
			// The raw value is always kept in OriginalText, while the display gets one mask
			// character per input character whenever PasswordChar is not the null char.
			set
			{
				// Passwordに変換
				this._originalText = value;
				if (this.PasswordChar != '\0')
				{
					base.Text = this.ConvertPasswordChar(value);
				}
				else
				{
					// 設定文字を格納
					base.Text = value;
				}

			}
		}

		/// <summary>
		/// 外部では、OriginalTextプロパティを指定させる
		/// </summary>
		public string OriginalText
		{
			get { return _originalText; }
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// ラベルクラスのコンストラクタです。
		/// </summary>
		public CustomLabel()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
		/// <summary>
		/// ラベルクラスのコンストラクタです。
		/// </summary>
		/// <param name="container">コンストラクタ</param>
		public CustomLabel(System.ComponentModel.IContainer container)
		{
			///
			/// container のサポートが必要です。
			///
			container.Add(this);
			// Unlike SoundCheckBox, this constructor adds itself to the container before
			// InitializeComponent runs.
			InitializeComponent();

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
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion
		#region プライベートメソッド
		/// <summary>
		/// 文字列をPasswordChar化して返す。
		/// </summary>
		/// <param name="str">対象：文字列</param>
		/// <returns>精査後：文字列</returns>
		private string ConvertPasswordChar(string str)
		{
			// Null or empty input gives null, not an empty string, so the base Text receives null.
			if (string.IsNullOrEmpty(str))
			{
				return null;
			}
			System.Text.StringBuilder outputStr = new System.Text.StringBuilder();

			int inputStrSize = str.Length;

			for (int index = 0; index < inputStrSize; index++)
			{
				outputStr.Append(this.PasswordChar);
			}
			return outputStr.ToString();
		}
		#endregion
		#region メンバ変数
		/// <summary>
		/// コンポーネント
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// オリジナルテキスト
		/// </summary>
		private string _originalText = string.Empty;
		#endregion

		#region コンポーネント デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
