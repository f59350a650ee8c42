/*
 * Enforces a text limit measured in bytes of a chosen encoding rather than in characters, and adds
 * key rules tied to Popup1521's input modes. CheckTextValue trims the text to MaxByteLength by
 * deleting characters before the caret, and makes the box read-only once the text fills the limit
 * exactly. OnKeyDown lifts that read-only state for Delete and Backspace, and blocks Return
 * outside Comment mode. SetReadOnly toggles ReadOnly from the byte size of the selection, guarded
 * by _isAbleToSetReadOnly so that its own ReadOnly changes cannot re-enter it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using NorsaVex.Log;


namespace YearAlbum.View
{
    public class MaxByteLengthRichTextBox : RichTextBox
    {

        #region メンバ
        /// <summary>
        /// Byte limit used by CheckTextValue; it starts at 0, so the constructor's 65535 always
        /// counts as a change.
        /// </summary>
        private int _MaxByteLength;
        /// <summary>
        /// Popup1521 input mode; OnKeyDown lets Return through only when this is Comment.
        /// </summary>
        private Popup1521.InputMode _textMode;
        /// <summary>
        /// _isAbleToSetReadOnlyがTrueの時のみ
        /// ReadOnlyが設定できます
        /// </summary>
        private bool _isAbleToSetReadOnly;
        /// <summary>
        /// Encoding name passed to Encoding.GetEncoding for every byte count; in Shift_JIS a
        /// half-width 'a' counts as 1 byte and 'あ' as 2.
        /// </summary>
        private string _EnCoding = "Shift_JIS";
        #endregion

        #region プロパティ
        /// <summary>
        /// バイト数で最大値を取得または設定します。初期値は65535。
        /// </summary>
        public virtual int MaxByteLength
        {
            get { return this._MaxByteLength; }
            set
            {
                // Only a real change moves the caret to the end of the current text through
                // SetStartPos.
                if (this._MaxByteLength != value)
                {
                    this._MaxByteLength = value;
                    this.SetStartPos(this.Text.Length);//カーソル位置をテキストの最後に表示
                }
            }
        }
        /// <summary>
        /// 文字コードを設定されている文字コードを取得または設定します。
        /// </summary>
        public virtual string EnCoding
        {
            get { return this._EnCoding; }
            set { this._EnCoding = value; }
        }
        /// <summary>
        /// テキストボックスの書式を取得/設定します。
        /// </summary>
        public virtual Popup1521.InputMode TextMode
        {
            get { return this._textMode; }
            set { this._textMode = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Initializes a new instance of the MaxByteLengthRichTextBox class.
        /// </summary>
        public MaxByteLengthRichTextBox()
        {
            // Goes through the MaxByteLength setter, so the caret is also placed at the end of the
            // still empty text.
            this.MaxByteLength = 65535;
            // Keeps URL-like text from being turned into links.
            this.DetectUrls = false;
        }
        #endregion

        #region アクセサブルメソッド

        /// <summary>
        /// Only forwards to the base handler, as OnKeyUp, OnImeModeChanged and OnTextChanged below
        /// do.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }

        protected override void OnImeModeChanged(EventArgs e)
        {
            base.OnImeModeChanged(e);
        }

        /// <summary>
        /// 現在の選択文字列を入力可文字数（半角2バイト）
        /// 未満かどうか判定して、Readonlyを設定する
        /// </summary>
        private void SetReadOnly()
        {
            // The flag blocks re-entry while this method changes ReadOnly; after OnKeyDown clears
            // it, this method does nothing until CheckTextValue or a completed call sets it again.
            if (!this._isAbleToSetReadOnly)
            {
                return;
            }

            this._isAbleToSetReadOnly = false;

            int checkByte = 1; // 判定時のmin文字数(2に設定すると全角文字のみ入力可になります)

            bool isReadOnly = false;
            // ReadOnly is cleared and restored around the IME check, so the toggle below compares
            // against the value it had on entry.
            if (this.ReadOnly)
            {
                this.ReadOnly = false;
                isReadOnly = true;
            }
            switch (this.ImeMode)
            {
                // Full-width IME modes raise the threshold to 2 bytes, so a selected single
                // half-width character no longer meets it.
                case ImeMode.On:
                case ImeMode.Hiragana:
                case ImeMode.Katakana:
                case ImeMode.AlphaFull:
                case ImeMode.HangulFull:
                    checkByte = 2;
                    break;

                default:
                    break;

            }
            if (isReadOnly)
            {
                this.ReadOnly = true;
            }
            //バイト数に応じてReadOnly設定
            if (((System.Text.Encoding.GetEncoding(this._EnCoding).GetByteCount(this.SelectedText) >= checkByte)
                && (this.ReadOnly == true))
                || ((System.Text.Encoding.GetEncoding(this._EnCoding).GetByteCount(this.SelectedText) < checkByte)
                && (this.ReadOnly == false)))
            {
                // Flips ReadOnly so that it ends up true when the selection is under checkByte
                // bytes and false otherwise; e.g. with IME On, selecting 'a' (1 byte) makes the
                // box read-only while selecting 'あ' (2 bytes) makes it editable.
                this.ReadOnly = !this.ReadOnly;
            }

            // Re-arms the guard for the next call.
            this._isAbleToSetReadOnly = true;

        }


        /// <summary>
        /// KeyDownイベントを処理します。
        /// </summary>
        /// <param name="e">イベントデータを格納しているKeyEventArgs。</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Unlocks a box made read-only by CheckTextValue so Delete and Backspace can still
            // shrink the text; the guard is dropped at the same time so SetReadOnly leaves
            // ReadOnly alone.
            if (this.ReadOnly)
            {
                //ReadOnlyでもDelete、BackSpaceキーは入力可能にする。
                if (e.KeyCode.Equals(Keys.Delete) || e.KeyCode.Equals(Keys.Back))
                {
                    this._isAbleToSetReadOnly = false;
                    this.ReadOnly = false;
                }
            }
            // Title and SubTitle boxes stay single-line by swallowing Return.
            if (this.TextMode != Popup1521.InputMode.Comment)
            {
                if (e.KeyCode.Equals(Keys.Return))
                {
                    //改行を無効にする
                    e.Handled = true;
                }
            }

            // The base call raises the KeyDown event, so Popup1521's Ctrl+V handler runs after the
            // checks above.
            base.OnKeyDown(e);
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
        }


        /// <summary>
        /// バイト数が最大値を超えた場合、カーソル位置の前から一文字ずつ削除する
        /// </summary>
        public void CheckTextValue()
        {
            // Text below the limit is left untouched; at exactly the limit the loop does nothing
            // but the text is still reassigned and the read-only step below still runs.
            int checkText = System.Text.Encoding.GetEncoding(this.EnCoding).GetByteCount(this.Text);
            if (checkText >= this._MaxByteLength)
            {
                string editText = this.Text;
                // Characters are removed one at a time just before the caret until the text fits;
                // for example, with a limit of 4, "abcあ" (5 bytes in Shift_JIS) loses "あ" if the
                // caret is after it. Once the caret reaches the start, characters are removed from
                // the end instead.
                while (System.Text.Encoding.GetEncoding(this._EnCoding).GetByteCount(editText) > this._MaxByteLength)
                {
                    if (this.SelectionStart > 0)
                    {
                        // Moves the control's caret back one place and removes the character at
                        // that index from the copy; the indexes match because the control's text
                        // is not replaced until after the loop.
                        editText = editText.Remove(this.SelectionStart = this.SelectionStart - 1, 1);
                    }
                    else
                    {
                        editText = editText.Remove(editText.Length - 1, 1);
                    }
                }

                // The caret is saved before Text is replaced and put back afterwards with
                // SetStartPos.
                int nowPos = this.SelectionStart;
                this.Text = editText;

                // Text that fills the limit exactly makes the box read-only and re-arms
                // SetReadOnly; Delete or Backspace in OnKeyDown undo this.
                if (!this.ReadOnly && (System.Text.Encoding.GetEncoding(this._EnCoding).GetByteCount(editText) == this._MaxByteLength))
                {
                    this.ReadOnly = true;
                    this._isAbleToSetReadOnly = true;
                }
                this.SetStartPos(nowPos);
            }
        }

        /// <summary>
        /// カーソル位置設定
        /// </summary>
        /// <param name="pos">位置</param>
        private void SetStartPos(int pos)
        {
            this.SelectionStart = pos;

        }


        #endregion


    }
}
