/*
 * A radio button drawn by swapping its BackgroundImage among six pictures: normal, pushed and
 * disabled, each in an unchecked and a checked variant. Pictures come from the Bitmap setters,
 * which turn each bitmap into a GDI handle and an Image, or from file paths loaded by
 * InitializeBitmapRadioButton. ToWait, ToPush and ToDisable use Checked to choose between the
 * checked and unchecked picture and record the matching state. The mouse, key, enable and check
 * handlers call them, but only once RegistBitmapRadioButtonEventHandle has attached them. Dispose
 * frees the Images, handles and Bitmaps a single time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ServiceApp.Common.CustomUserControl 
{
	/// <summary>
	/// Click logging comes from LoggingRadioButton; this class adds only the picture swapping.
	/// </summary>
	public class BitmapRadioButton : LoggingRadioButton 
	{
		#region enum・定数・staticメソッド

		/// <summary>
		/// ビットマップラジオボタンの状態定義
		/// </summary>
		public enum RADIOBUTTON_STATE 
		{
			eRADIO_WAIT = 0,            // 通常
			eRADIO_PUSH,                // プッシュ
			eRADIO_DISABLE,             // 無効
			eRADIOCHECK_WAIT,           // 選択通常
			eRADIOCHECK_PUSH,           // 選択プッシュ
			eRADIOCHECK_DISABLE,        // 選択無効
			/// <summary>
			/// The values run from 0 to 5 in declaration order; these two names are aliases of
			/// eRADIO_WAIT, so both equal 0.
			/// </summary>
			NONSELECTIVE = eRADIO_WAIT, NON_SELECTIVE = eRADIO_WAIT
		}

		#region 定数
		private const string BUTTONID_FORMAT = "{0:D3}";
		#endregion

		/// <summary>
		/// リソース解放
		/// </summary>
		/// <param name="hObject"></param>
		/// <returns></returns>
		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		#endregion

		#region プロパティ

		/// <summary>
		/// 通常イメージ
		/// </summary>
		public Bitmap NonSelectiveBitmap {
			// A null value is ignored and the current image is kept. Otherwise the previous Image,
			// Bitmap and GDI handle are released, and the Image is rebuilt from a new HBITMAP and
			// shown in place of the old one if that was shown. The five setters below follow the
			// same rule.
			set {
				if (null != value) {
					// Read before the field is replaced, because afterwards the old reference
					// needed for this comparison is gone.
					bool shown = (null != _nonSelectiveImage && BackgroundImage == _nonSelectiveImage);
					if (null != _nonSelectiveImage) {
						_nonSelectiveImage.Dispose();
					}

					if (null != _nonSelectiveBitmap) {
						_nonSelectiveBitmap.Dispose();
						// The handle is deleted only when a previous Bitmap exists, since only
						// then was one created from it by GetHbitmap.
						DeleteObject(_nonSelective);
					}

					_nonSelectiveBitmap = value;
					// GetHbitmap creates a GDI bitmap that the garbage collector does not free; it
					// is kept so DeleteObject can release it on the next set or in Dispose.
					_nonSelective = _nonSelectiveBitmap.GetHbitmap();
					_nonSelectiveImage = Image.FromHbitmap(_nonSelective);
					if (shown) {
						// Without this step the control would keep drawing the Image that was just
						// disposed.
						BackgroundImage = _nonSelectiveImage;
					}
				}
			}
		}

		/// <summary>
		/// プッシュイメージ
		/// </summary>
		public Bitmap NonSelectivePushBitmap {
			set {
				if (null != value) {
					bool shown = (null != _nonSelectivePushImage && BackgroundImage == _nonSelectivePushImage);
					if (null != _nonSelectivePushImage) {
						_nonSelectivePushImage.Dispose();
					}

					if (null != _nonSelectivePushBitmap) {
						_nonSelectivePushBitmap.Dispose();
						DeleteObject(_nonSelectivePush);
					}

					_nonSelectivePushBitmap = value;
					_nonSelectivePush = _nonSelectivePushBitmap.GetHbitmap();
					_nonSelectivePushImage = Image.FromHbitmap(_nonSelectivePush);
					if (shown) {
						BackgroundImage = _nonSelectivePushImage;
					}
				}
			}
		}

		/// <summary>
		/// 無効イメージ
		/// </summary>
		public Bitmap NonSelectiveDisableBitmap {
			set {
				if (null != value) {
					bool shown = (null != _nonSelectiveDisableImage && BackgroundImage == _nonSelectiveDisableImage);
					if (null != _nonSelectiveDisableImage) {
						_nonSelectiveDisableImage.Dispose();
					}

					if (null != _nonSelectiveDisableBitmap) {
						_nonSelectiveDisableBitmap.Dispose();
						DeleteObject(_nonSelectiveDisable);
					}

					_nonSelectiveDisableBitmap = value;
					_nonSelectiveDisable = _nonSelectiveDisableBitmap.GetHbitmap();
					_nonSelectiveDisableImage = Image.FromHbitmap(_nonSelectiveDisable);
					if (shown) {
						BackgroundImage = _nonSelectiveDisableImage;
					}
				}
			}
		}

		/// <summary>
		/// 選択反転通常イメージ
		/// </summary>
		public Bitmap SelectedBitmap {
			set {
				if (null != value) {
					bool shown = (null != _selectedImage && BackgroundImage == _selectedImage);
					if (null != _selectedImage) {
						_selectedImage.Dispose();
					}

					if (null != _selectedBitmap) {
						_selectedBitmap.Dispose();
						DeleteObject(_selected);
					}

					_selectedBitmap = value;
					_selected = _selectedBitmap.GetHbitmap();
					_selectedImage = Image.FromHbitmap(_selected);
					if (shown) {
						BackgroundImage = _selectedImage;
					}
				}
			}
		}

		/// <summary>
		/// 選択反転プッシュイメージ
		/// </summary>
		public Bitmap SelectedPushBitmap {
			set {
				if (null != value) {
					bool shown = (null != _selectedPushImage && BackgroundImage == _selectedPushImage);
					if (null != _selectedPushImage) {
						_selectedPushImage.Dispose();
					}

					if (null != _selectedPushBitmap) {
						_selectedPushBitmap.Dispose();
						DeleteObject(_selectedPush);
					}

					_selectedPushBitmap = value;
					_selectedPush = _selectedPushBitmap.GetHbitmap();
					_selectedPushImage = Image.FromHbitmap(_selectedPush);
					if (shown) {
						BackgroundImage = _selectedPushImage;
					}
				}
			}
		}

		/// <summary>
		/// 選択反転無効イメージ
		/// </summary>
		public Bitmap SelectedDisableBitmap {
			set {
				if (null != value) {
					bool shown = (null != _selectedDisableImage && BackgroundImage == _selectedDisableImage);
					if (null != _selectedDisableImage) {
						_selectedDisableImage.Dispose();
					}

					if (null != _selectedDisableBitmap) {
						_selectedDisableBitmap.Dispose();
						DeleteObject(_selectedDisable);
					}

					_selectedDisableBitmap = value;
					_selectedDisable = _selectedDisableBitmap.GetHbitmap();
					_selectedDisableImage = Image.FromHbitmap(_selectedDisable);
					if (shown) {
						BackgroundImage = _selectedDisableImage;
					}
				}
			}
		}

		/// <summary>
		/// 通常ファイル名
		/// </summary>
		public string NonSelectiveBitmapFilePath {
			// The path is only stored; the file is not read until InitializeBitmapRadioButton
			// runs, so changing a path later has no effect until that method is called again.
			get { return _nonSelectiveBitmapFilePath; }
			set { _nonSelectiveBitmapFilePath = value; }
		}

		/// <summary>
		/// プッシュファイル名
		/// </summary>
		public string NonSelectivePushBitmapFilePath {
			get { return _nonSelectivePushBitmapFilePath; }
			set { _nonSelectivePushBitmapFilePath = value; }
		}

		/// <summary>
		/// 無効ファイル名
		/// </summary>
		public string NonSelectiveDisableBitmapFilePath {
			get { return _nonSelectiveDisableBitmapFilePath; }
			set { _nonSelectiveDisableBitmapFilePath = value; }
		}

		/// <summary>
		/// 選択反転通常ファイル名
		/// </summary>
		public string SelectedBitmapFilePath {
			get { return _selectedBitmapFilePath; }
			set { _selectedBitmapFilePath = value; }
		}

		/// <summary>
		/// 選択反転プッシュファイル名
		/// </summary>
		public string SelectedPushBitmapFilePath {
			get { return _selectedPushBitmapFilePath; }
			set { _selectedPushBitmapFilePath = value; }
		}

		/// <summary>
		/// 選択反転無効ファイル名
		/// </summary>
		public string SelectedDisableBitmapFilePath {
			get { return _selectedDisableBitmapFilePath; }
			set { _selectedDisableBitmapFilePath = value; }
		}

		/// <summary>
		/// ボタンの状態
		/// </summary>
		public RADIOBUTTON_STATE ButtonState {
			get {
				return _buttonState;
			}
			set {
				// Setting the state does not change BackgroundImage; only ToWait, ToPush and
				// ToDisable change the picture.
				_buttonState = value;
			}
		}

		#endregion

		#region メンバ変数
		//状態表示用
		private RADIOBUTTON_STATE _buttonState = RADIOBUTTON_STATE.eRADIOCHECK_PUSH; //ボタンの状態

		#endregion

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BitmapRadioButton() : base() {
		}

		#endregion

		#region publicメソッド

		/// <summary>
		/// 初期化する
		/// </summary>
		/// <remarks>２重初期化可能</remarks> 
		public void InitializeBitmapRadioButton(RADIOBUTTON_STATE bs) { 
			// Throws ObjectDisposedException if the control has already been disposed.
			ThrowExceptionWhenDisposed();

			// With Selectable off, the button does not take focus when clicked.
			SetStyle(ControlStyles.Selectable, false);

			// Each non-null path replaces that state's Image with one read from the file,
			// disposing the old one first. A null path keeps whatever a setter or an earlier call
			// put there. Image.FromFile throws if the file is missing and keeps the file locked
			// while the Image lives.
			if (null != _nonSelectiveBitmapFilePath) {
				if (null != _nonSelectiveImage) {
					_nonSelectiveImage.Dispose();
				}

				_nonSelectiveImage = Image.FromFile(_nonSelectiveBitmapFilePath);
			}

			if (null != _nonSelectivePushBitmapFilePath) {
				if (null != _nonSelectivePushImage) {
					_nonSelectivePushImage.Dispose();
				}

				_nonSelectivePushImage = Image.FromFile(_nonSelectivePushBitmapFilePath);
			}

			if (null != _nonSelectiveDisableBitmapFilePath) {
				if (null != _nonSelectiveDisableImage) {
					_nonSelectiveDisableImage.Dispose();
				}

				_nonSelectiveDisableImage = Image.FromFile(_nonSelectiveDisableBitmapFilePath);
			}

			if (null != _selectedBitmapFilePath) {
				if (null != _selectedImage) {
					_selectedImage.Dispose();
				}

				_selectedImage = Image.FromFile(_selectedBitmapFilePath);
			}

			if (null != _selectedPushBitmapFilePath) {
				if (null != _selectedPushImage) {
					_selectedPushImage.Dispose();
				}

				_selectedPushImage = Image.FromFile(_selectedPushBitmapFilePath);
			}

			if (null != _selectedDisableBitmapFilePath) {
				if (null != _selectedDisableImage) {
					_selectedDisableImage.Dispose();
				}

				_selectedDisableImage = Image.FromFile(_selectedDisableBitmapFilePath);
			}

			//状態を指定に合わせる
			switch (bs) {
				// bs chooses only wait, push or disable, while Checked chooses the variant. For
				// example, eRADIO_PUSH on a checked button shows _selectedPushImage and records
				// eRADIOCHECK_PUSH.
				case RADIOBUTTON_STATE.eRADIO_WAIT:
				case RADIOBUTTON_STATE.eRADIOCHECK_WAIT:
					ToWait();
					break;
				case RADIOBUTTON_STATE.eRADIO_PUSH:
				case RADIOBUTTON_STATE.eRADIOCHECK_PUSH:
					ToPush();
					break;
				case RADIOBUTTON_STATE.eRADIO_DISABLE:
				case RADIOBUTTON_STATE.eRADIOCHECK_DISABLE:
					ToDisable();
					break;
				// Reached only by values outside 0 to 5, such as a cast integer.
				default:
					ToWait();
					break;
			}
		}

		/// <summary>
		/// BitmapRadioButtonのイベントハンドルを設定する
		/// </summary>
		/// <param name="obj"></param>
		public void RegistBitmapRadioButtonEventHandle(ref BitmapRadioButton obj) {
			
			// A null argument registers nothing. The handlers are methods of this instance, so
			// they swap this button's pictures whichever control raises the event. Each call
			// attaches every handler again.
			if (null != obj) {
				obj.MouseDown += new MouseEventHandler(bitmapRadioButton_MouseDown);
				obj.MouseUp += new MouseEventHandler(bitmapRadioButton_MouseUp);
				obj.EnabledChanged += new EventHandler(bitmapRadioButton_EnabledChanged);
				obj.KeyDown += new KeyEventHandler(bitmapRadioButton_KeyDown);
				obj.KeyUp += new KeyEventHandler(bitmapRadioButton_KeyUp);
				obj.CheckedChanged += new EventHandler(bitmapRadioButton_CheckedChanged);
				obj.MouseMove += new MouseEventHandler(BitmapRadioButton_MouseMove);
				obj.MouseLeave += new EventHandler(BitmapRadioButton_MouseLeave);
				obj.MouseEnter += new EventHandler(BitmapRadioButton_MouseEnter);
			}
		}

		/// <summary>
		/// ビットマップラジオボタンの複製メソッド。ボタンの状態はコピーされないので、メソッド呼出し後は状態を設定すること。
		/// </summary>
		/// <param name="brb">複製するビットマップラジオボタン</param>
		public void CopyBitmap(BitmapRadioButton brb)
		{
			// The original images are cloned, so both buttons can be disposed separately. An image
			// that is null on the source button is null on this one too.
			ThrowExceptionWhenDisposed();

			if (null != brb) 
			{
				// Only the six Image fields are assigned; the Bitmap, handle and file path fields
				// keep their values, and BackgroundImage stays the same until a state method runs.
				_nonSelectiveImage = (null != brb._nonSelectiveImage) ? (Image)brb._nonSelectiveImage.Clone() : null;
				_nonSelectivePushImage = (null != brb._nonSelectivePushImage) ? (Image)brb._nonSelectivePushImage.Clone() : null;
				_nonSelectiveDisableImage = (null != brb._nonSelectiveDisableImage) ? (Image)brb._nonSelectiveDisableImage.Clone() : null;
				_selectedImage = (null != brb._selectedImage) ? (Image)brb._selectedImage.Clone() : null;
				_selectedPushImage = (null != brb._selectedPushImage) ? (Image)brb._selectedPushImage.Clone() : null;
				_selectedDisableImage = (null != brb._selectedDisableImage) ? (Image)brb._selectedDisableImage.Clone() : null;
			}
		}
		#endregion

		#region privateメソッド
		private void bitmapRadioButton_KeyDown(object sender, KeyEventArgs e) {
			// KeyData includes modifier keys, so Shift+Space does not match; only a plain Space
			// press shows the pushed picture.
			if (Keys.Space == e.KeyData) {
				ToPush();
			}
		}

		private void bitmapRadioButton_KeyUp(object sender, KeyEventArgs e) {
			// Releasing Space shows the wait picture for the current Checked value.
			if (Keys.Space == e.KeyData) {
				ToWait();
			}
		}

		private void bitmapRadioButton_EnabledChanged(object sender, EventArgs e) {
			//無効なら無効表示に切り替え
			if(this.Enabled == true) {
				ToWait();
			} else {
				ToDisable();
			}
		}

		private void bitmapRadioButton_MouseDown(object sender, MouseEventArgs e) {
			// Only the left button pushes. _mousePushed lets MouseMove bring back the pushed
			// picture when the pointer returns inside while the button is still held.
			if (MouseButtons.Left == e.Button) {
				ToPush();
				_mousePushed = true;
			}
		}

		private void bitmapRadioButton_MouseUp(object sender, MouseEventArgs e) {
			if (MouseButtons.Left == e.Button) {
				// Clearing the flag stops later moves without a press from showing the pushed
				// picture.
				ToWait();
				_mousePushed = false;
			}
		}

		private void bitmapRadioButton_CheckedChanged(object sender, EventArgs e) {
			// RadioButton raises CheckedChanged on both the button that gains the check and the
			// one that loses it, so each switches to the wait picture of its new Checked value.
			ToWait();
		}

		protected override void Dispose(bool disposing) {
			// The flag makes any later call, for example the finalizer after an explicit Dispose,
			// return at once, so nothing is disposed or deleted twice.
			if (_resourcesReleased) {
				return;
			}
			_resourcesReleased = true;
			base.Dispose(disposing);

			// The Images and their GDI handles are released before the Bitmaps they were made
			// from.
			if (null != _nonSelectiveImage) {
				_nonSelectiveImage.Dispose();
				DeleteObject(_nonSelective);
			}

			if (null != _nonSelectivePushImage) {
				_nonSelectivePushImage.Dispose();
				DeleteObject(_nonSelectivePush);
			}

			if (null != _nonSelectiveDisableImage) {
				_nonSelectiveDisableImage.Dispose();
				DeleteObject(_nonSelectiveDisable);
			}

			if (null != _selectedImage) {
				_selectedImage.Dispose();
				DeleteObject(_selected);
			}

			if (null != _selectedPushImage) {
				_selectedPushImage.Dispose();
				DeleteObject(_selectedPush);
			}

			if (null != _selectedDisableImage) {
				_selectedDisableImage.Dispose();
				DeleteObject(_selectedDisable);
			}

			if (null != _nonSelectiveBitmap) {
				_nonSelectiveBitmap.Dispose();
			}

			if (null != _nonSelectivePushBitmap) {
				_nonSelectivePushBitmap.Dispose();
			}

			if (null != _nonSelectiveDisableBitmap) {
				_nonSelectiveDisableBitmap.Dispose();
			}

			if (null != _selectedBitmap) {
				_selectedBitmap.Dispose();
			}

			if (null != _selectedPushBitmap) {
				_selectedPushBitmap.Dispose();
			}

			if (null != _selectedDisableBitmap) {
				_selectedDisableBitmap.Dispose();
			}
		}

		~BitmapRadioButton( ) {
			// Runs the same release path with disposing false when the control was never disposed
			// explicitly.
			Dispose(false);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// コントロールを通常状態にする
		/// </summary>
		private void ToWait() {
			ThrowExceptionWhenDisposed();

			// If the picture for the chosen state is null, BackgroundImage and _buttonState stay
			// as they were, but Invalidate still repaints. ToPush and ToDisable follow the same
			// rule.
			if (this.Checked) {
				if (null != _selectedImage) {
					this.BackgroundImage = _selectedImage;
					_buttonState = RADIOBUTTON_STATE.eRADIOCHECK_WAIT;
				}
			} else {
				if (null != _nonSelectiveImage) {
					this.BackgroundImage = _nonSelectiveImage;
					_buttonState = RADIOBUTTON_STATE.eRADIO_WAIT;
				}
			}
			Invalidate();
		}

		/// <summary>
		/// コントロールを押された状態にする
		/// </summary>
		private void ToPush() {
			ThrowExceptionWhenDisposed();


			if (this.Checked) {
				if (null != _selectedPushImage) {
					this.BackgroundImage = _selectedPushImage;
					_buttonState = RADIOBUTTON_STATE.eRADIOCHECK_PUSH;
				}

			} else {
				if (null != _nonSelectivePushImage) {						
					this.BackgroundImage = _nonSelectivePushImage;
					_buttonState = RADIOBUTTON_STATE.eRADIO_PUSH;
				}
			}
			Invalidate();
		}

		/// <summary>
		/// コントロールを無効状態にする
		/// </summary>
		private void ToDisable() {
			ThrowExceptionWhenDisposed();

			if (this.Checked) {
				if (null != _selectedDisableImage) {
					this.BackgroundImage = _selectedDisableImage;
					_buttonState = RADIOBUTTON_STATE.eRADIOCHECK_DISABLE;
				}
			} else {
				if (null != _nonSelectiveDisableImage) {
					this.BackgroundImage = _nonSelectiveDisableImage;
					_buttonState = RADIOBUTTON_STATE.eRADIO_DISABLE;
				}
			}
			Invalidate();
		}

		/// <summary>
		/// フォーカス枠を表示しない
		/// </summary>
		protected override bool ShowFocusCues
		{
			get
			{
				// Returning false keeps the focus rectangle from being drawn over the pictures.
				return false;
			}
		}

		private void BitmapRadioButton_MouseMove(object sender, MouseEventArgs e) {

			Point pt = e.Location;
			Point ptSize;
			bool isInside;
			ptSize = new Point();

			//マウスがコントロールの外ならば、ボタンの状態をPUSHにしない
			ptSize.X = this.Size.Width;
			ptSize.Y = this.Size.Height;
			isInside = false;
			// A point on the edge counts as outside.
			if (0 < pt.X && pt.X < ptSize.X
				&& 0 < pt.Y && pt.Y < ptSize.Y) {
				isInside = true;
			}

			// Moving outside always shows the wait picture, even while the left button is held.
			// Coming back inside with _mousePushed still set restores the pushed picture. On a 100
			// by 30 button, (50, 10) pushes again but (100, 10) does not.
			if (isInside) {
				if (_mousePushed) {
					ToPush();
				}
			} else {
				ToWait();
			}
		}

		private void BitmapRadioButton_MouseLeave(object sender, EventArgs e) {
			//無効なら無効表示に切り替え
			if (this.Enabled) {
				ToWait();
			} else {
				ToDisable();
			}
		}

		private void BitmapRadioButton_MouseEnter(object sender, EventArgs e) {
			// Clears a press that began elsewhere, so entering with the left button already held
			// does not show the pushed picture.
			_mousePushed = false;
		}

		private void ThrowExceptionWhenDisposed() {
			if (IsDisposed) {
				throw new ObjectDisposedException("BitmapRadioButton");
			}
		}
		#endregion

		#region メンバ変数
		private System.ComponentModel.IContainer components;

		//ビットマップ関連
		private Bitmap _nonSelectiveBitmap	= null;	//通常状態
		/// <summary>
		/// Once set, these Bitmaps belong to the control: a setter disposes the previous one, and
		/// Dispose disposes them all.
		/// </summary>
		private Bitmap _nonSelectivePushBitmap = null;//通常プッシュ	
		private Bitmap _nonSelectiveDisableBitmap = null;	//無効状態
		private Bitmap _selectedBitmap = null;		//選択通常状態
		private Bitmap _selectedPushBitmap = null;	//選択プッシュ
		private Bitmap _selectedDisableBitmap = null;		//選択無効状態

		//デバイス依存ビットマップ関連
		private Image _nonSelectiveImage        = null;		//通常状態
		/// <summary>
		/// Each IntPtr holds the GDI handle behind the Image above it. It is IntPtr.Zero until a
		/// setter runs and is freed with DeleteObject.
		/// </summary>
		private IntPtr _nonSelective			= IntPtr.Zero;
		private Image _nonSelectivePushImage	= null;		//通常プッシュ	
		private IntPtr _nonSelectivePush		= IntPtr.Zero;
		private Image _nonSelectiveDisableImage	= null;		//無効状態
		private IntPtr _nonSelectiveDisable		= IntPtr.Zero;
		private Image _selectedImage			= null;		//選択通常状態
		private IntPtr _selected				= IntPtr.Zero;
		private Image _selectedPushImage		= null;		//選択プッシュ	
		private IntPtr _selectedPush			= IntPtr.Zero;
		private Image _selectedDisableImage		= null;		//選択無効状態
		private IntPtr _selectedDisable			= IntPtr.Zero;


		private bool _mousePushed = false;					//	MouseDownイベントが発生した場合のみtrueとして扱う
		/// <summary>
		/// Set on the first Dispose call so that the release code runs only once.
		/// </summary>
		private bool _resourcesReleased = false;

		//ビットマップの元データ扱いのファイルパス
		private string _nonSelectiveBitmapFilePath			= null;
		/// <summary>
		/// A null path keeps that state's current picture when InitializeBitmapRadioButton runs.
		/// </summary>
		private string _nonSelectivePushBitmapFilePath		= null;
		private string _nonSelectiveDisableBitmapFilePath	= null;
		private string _selectedBitmapFilePath				= null;
		private string _selectedPushBitmapFilePath			= null;
		private string _selectedDisableBitmapFilePath		= null;

		#endregion
	}
}
