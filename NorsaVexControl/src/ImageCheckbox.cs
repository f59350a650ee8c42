/*
 * Draws a CheckBox entirely from image files chosen by enabled, pressed and checked state, and
 * plays a sound file whenever the checked state changes. The setters only store paths, and nothing
 * is loaded until OnPaint. OnPaint reads the chosen file from disk on every repaint and falls back
 * to the standard CheckBox drawing when that path is null. Mouse down and mouse up flip a pressed
 * flag and force an immediate repaint, so the picture follows the press before the base mouse
 * events run.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Media;

namespace NorsaVex.Control
{
	/// <summary>
	/// 画像を表示するチェックボックス
	/// </summary>
	public class ImageCheckbox : CheckBox
	{
		/// <summary>
		/// Path drawn while the control is enabled, the mouse is held on it and Checked is true.
		/// </summary>
		string _checkedEnabled;
		/// <summary>
		/// Path drawn while the control is enabled, not pressed and checked; OnPaint uses it for
		/// the resting checked look, not for a disabled control.
		/// </summary>
		string _checkedDisabled;
		/// <summary>
		/// Path drawn while the control is enabled, pressed and unchecked.
		/// </summary>
		string _uncheckedEnabled;
		/// <summary>
		/// Path drawn while the control is enabled, not pressed and unchecked.
		/// </summary>
		string _uncheckedDisabled;
		/// <summary>
		/// Path used whenever Enabled is false, whatever the checked or pressed state.
		/// </summary>
		string _checkBoxDisabled;

		/// <summary>
		/// Path of a sound file to play when Checked changes; a null or missing path plays nothing.
		/// </summary>
		string _sound;

		bool _isCheckBox = true;
		/// <summary>
		/// True from mouse down until mouse up; while true, OnPaint picks the pressed images.
		/// </summary>
		bool _isPressed;

		/// <summary>
		/// _checkedEnabledのプロパティ
		/// </summary>
		public string CheckedEnabled
		{
			set
			{
				this._checkedEnabled = value;
			}
		}

		/// <summary>
		/// _checkedDisabledのプロパティ
		/// </summary>
		public string CheckedDisabled
		{
			set
			{
				this._checkedDisabled = value;
			}
		}

		/// <summary>
		/// _uncheckedEnabledのプロパティ
		/// </summary>
		public string UncheckedEnabled
		{
			set
			{
				this._uncheckedEnabled = value;
			}
		}

		/// <summary>
		/// _uncheckedDisabledのプロパティ
		/// </summary>
		public string UncheckedDisabled
		{
			set
			{
				this._uncheckedDisabled = value;
			}
		}

		/// <summary>
		/// _checkBoxDisabledのプロパティ
		/// </summary>
		public string CheckBoxDisabled
		{
			set
			{
				this._checkBoxDisabled = value;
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
		public ImageCheckbox()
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

			// コントロールが無効かどうかの判断
			if(!this.Enabled)
			{
				// チェックボックスが無効
				image = this._checkBoxDisabled;
			}
			else if(this._isPressed)
			{
				// チェックが入っているかどうかの判断
				if(this.Checked)
				{
					// チェックボックスにチェックが入っている
					image = this._checkedEnabled;
				}
				else
				{
					// チェックボックスにチェックが入っていない
					image = this._uncheckedEnabled;
				}
			}
			else
			{
				// 非クリック状態でチェックが入っているかどうかの判断
				if(this.Checked)
				{
					// 非クリック状態でチェックボックスにチェックが入っている
					image = this._checkedDisabled;
				}
				else
				{
					// 非クリック状態でチェックボックスにチェックが入っていない
					image = this._uncheckedDisabled;
				}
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
		/// Checkedプロパティ値が変更時に発生するイベント</summary>
		/// <param name="e">イベント情報が格納されているEventArgs</param>
		protected override void OnCheckedChanged(EventArgs e)
		{
			// File.Exists returns false for a null or empty path, so no player is created when no
			// sound is set.
			if(File.Exists(this._sound))
			{
				// Any failure loading or playing the file is swallowed, so base.OnCheckedChanged
				// still runs and CheckedChanged is still raised.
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
			base.OnCheckedChanged(e);
		}

		/// <summary>
		/// コントロール上にポインタがあるときにマウスボタンが押されるときのイベント</summary>
		/// <param name="mevent">イベントデータを格納しているオブジェクト</param>
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			this._isPressed = true;
			// Refresh repaints synchronously, so the pressed image shows before MouseDown handlers
			// run.
			this.Refresh();

			//元のメソッドを呼び出し
			base.OnMouseDown(mevent);
		}

		/// <summary>
		/// コントロール上にポインタがあるときにマウスボタンが放されるときに発生するイベント</summary>
		/// <param name="mevent">イベントデータを格納しているオブジェクト</param>
		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			this._isPressed = false;
			// Repaints with the resting image before the base raises MouseUp.
			this.Refresh();

			//元のメソッドを呼び出し
			base.OnMouseUp(mevent);
		}

		/// <summary>
		/// リソースの停止
		/// </summary>
		/// <param name="disposing">マネージ・アンマネージ両方のリソースを停止するならtrue</param>
		protected override void Dispose(bool disposing)
		{
			// すべてのコンポーネントを解放します
			if(disposing && (this.components != null))
			{
				// Releases the container created in InitializeComponent, and only when disposing
				// is true.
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
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
	}
}
