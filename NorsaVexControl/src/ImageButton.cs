using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Media;

namespace NorsaVex.Control
{
	/// <summary>
	/// 画像を表示するボタン
	/// </summary>
	public class ImageButton : Button
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Image file paths used by OnPaint. Null falls back to the base Button drawing. Any other
		/// value is read from disk on every paint and must name a readable image, since
		/// Image.FromFile throws otherwise.
		/// </summary>
		string _normalEnabled;
		/// <summary>
		/// Drawn while pressed, whether or not the button is enabled.
		/// </summary>
		string _pressedEnabled;
		string _normalDisabled;
		string _sound;

		/// <summary>
		/// Set on mouse down and cleared on mouse up. It takes precedence over Enabled when OnPaint
		/// chooses the image.
		/// </summary>
		bool _isPressed;

		/// <summary>
		/// リソースの停止
		/// </summary>
		/// <param name="disposing">マネージ・アンマネージ両方のリソースを停止するならtrue</param>
		protected override void Dispose(bool disposing)
		{
			// すべてのコンポーネントを解放します
			if(disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			//元のメソッドを呼び出し
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。デザイナに
		/// にコンテンツのコードをモデル コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// _pressedEnabledのプロパティ
		/// </summary>
		public string PressedEnabled
		{
			// Write-only. A new path shows at the next repaint, because setting it does not
			// invalidate the control.
			set
			{
				this._pressedEnabled = value;
			}
		}

		/// <summary>
		/// _normalEnabledのプロパティ
		/// </summary>
		public string NormalEnabled
		{
			set
			{
				this._normalEnabled = value;
			}
		}

		/// <summary>
		/// _normalDisabledのプロパティ
		/// </summary>
		public string NormalDisabled
		{
			set
			{
				this._normalDisabled = value;
			}
		}

		/// <summary>
		/// _soundのプロパティ
		/// </summary>
		public string Sound
		{
			set
			{
				this._sound = value;
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public ImageButton()
		{
			//子コンポーネントを初期化します
			this.InitializeComponent();

			//スタイルのセットと無効化
			this.SetStyle(ControlStyles.Opaque, false);
		}

		/// <summary>
		/// コントロールの再描画が必要</summary>
		/// <param name="pe">イベントの分析を行なうためのオブジェクト</param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			// 描画する画像格納領域の初期化
			string image = null;

			// 左クリック状態かどうか判別
			if(!this._isPressed)
			{
				// 左クリック状態ではない

				// コントロールが無効かどうかの判断
				if(this.Enabled)
				{
					// ボタンがEnabledになっている
					image = this._normalEnabled;
				}
				else
				{
					// ボタンがDisabledになっている
					image = this._normalDisabled;
				}
			}
			else
			{
				// 左クリック状態

				// ボタンが押されている状態
				image = this._pressedEnabled;
			}

			//画像の読み込み
			if(image != null)
			{
				//描画する画像格納領域の判断
				using(Image img = Image.FromFile(image))
				{
					//描画
					pe.Graphics.DrawImage(img, this.ClientRectangle);
				}
			}
			else
			{
				//元のメソッドを呼び出し
				base.OnPaint(pe);
			}
		}

		/// <summary>
		/// コントロール上にポインタがあるときにマウスボタンが押されるときのイベント</summary>
		/// <param name="mevent">イベントデータを格納しているオブジェクト</param>
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			this._isPressed = true;

			this.Refresh();

			//元のメソッドを呼び出し
			base.OnMouseDown (mevent);
		}

		/// <summary>
		/// コントロール上にポインタがあるときにマウスボタンが放されるときに発生するイベント</summary>
		/// <param name="mevent">イベントデータを格納しているオブジェクト</param>
		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			this._isPressed = false;

			// The flag is cleared and the control repainted before base.OnMouseUp, so the normal
			// image already shows when the base handlers run.
			this.Refresh();

			//元のメソッドを呼び出し
			base.OnMouseUp (mevent);
		}

		/// <summary>
		/// コントロールがClickされるときに発生するイベント</summary>
		/// <param name="e">イベント情報が格納されているEventArgs</param>
		protected override void OnClick(EventArgs e)
		{
			// File.Exists is false for a null or empty path, so no sound plays while Sound is
			// unset. Playback errors are caught so base.OnClick and Click still run.
			if(File.Exists(this._sound))
			{
				try
				{
					//音声の再生
					using(SoundPlayer player = new SoundPlayer(this._sound))
					{
						player.Play();
					}
				}
				catch(Exception) { }
			}

			//元のメソッドを呼び出し
			base.OnClick(e);
		}
	}
}
